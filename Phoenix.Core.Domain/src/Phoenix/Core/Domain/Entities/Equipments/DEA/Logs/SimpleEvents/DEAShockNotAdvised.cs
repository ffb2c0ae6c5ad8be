/*
 * A DEALog subtype preset with the shock name text, its own tag text and a pallet color.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAShockNotAdvised : DEALog
    {
        public DEAShockNotAdvised() 
        {
            this.TranslationName = "Choque";
            this.TranslationTagName = "Não Autorizado";
            // Gray here, while DEAShockFailed, with the same name text, uses red.
            this.EPalletColors = EnumPalletColors.GRAY_PALLET;
        }
    }
}
