/*
 * A DEALog subtype with fixed name and tag text, set once in its constructor.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAShockFailed : DEALog
    {
        public DEAShockFailed() 
        {
            // Same name text as DEAShockNotAdvised, so the tag text and color are what tell the
            // two apart.
            this.TranslationName = "Choque";
            this.TranslationTagName = "Falha";
            this.EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
