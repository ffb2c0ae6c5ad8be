/*
 * DEA log event for the power cable being connected, set up with its Portuguese labels and green
 * EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAChargerDetected : DEALog
    {
        public DEAChargerDetected() : base()
        {
            TranslationName = "Cabo de alimentação";
            TranslationTagName = "Conectado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
