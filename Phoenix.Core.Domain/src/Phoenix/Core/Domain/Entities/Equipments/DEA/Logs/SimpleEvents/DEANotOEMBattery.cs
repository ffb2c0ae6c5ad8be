/*
 * DEA log event for a non-original battery; it shares the battery label with the low-battery event
 * and uses red EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEANotOEMBattery : DEALog
    {
        public DEANotOEMBattery()
        {
            TranslationName = "Bateria";
            TranslationTagName = "Não original";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
