/*
 * DEA log event for a shutdown on low battery, labelled as battery and low level, with red
 * EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEALowBatteryShutdown : DEALog
    {
        public DEALowBatteryShutdown() : base()
        {
            TranslationName = "Bateria";
            TranslationTagName = "Nível baixo";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
