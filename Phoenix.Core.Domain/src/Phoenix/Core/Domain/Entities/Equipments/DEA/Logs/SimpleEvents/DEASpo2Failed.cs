/*
 * DEA log event for an oximetry sensor failure, using the sensor label, a failure tag and red
 * EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEASpo2Failed : DEALog
    {
        public DEASpo2Failed()
        {
            TranslationName = "Sensor de oximetria";
            TranslationTagName = "Falha";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
