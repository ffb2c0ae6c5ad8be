/*
 * DEA log event for a shock being advised, tagged as authorized in Portuguese and the only event
 * here with blue EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAShockAdvised : DEALog
    {
        public DEAShockAdvised() : base()
        {
            TranslationName = "Choque";
            TranslationTagName = "Autorizado";
            EPalletColors = EnumPalletColors.BLUE_PALLET;
        }
    }
}
