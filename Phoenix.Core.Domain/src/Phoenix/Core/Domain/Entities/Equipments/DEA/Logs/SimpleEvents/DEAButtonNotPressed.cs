/*
 * A DEALog subtype whose parameterless constructor fills in fixed name and tag text for each new
 * instance.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAButtonNotPressed : DEALog
    {
        public DEAButtonNotPressed() 
        {
            this.TranslationName = "Botão";
            this.TranslationTagName = "Não pressionado";
            // Red pallet, the same color DEAShockFailed uses.
            this.EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
