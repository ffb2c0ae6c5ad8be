/*
 * DEA log event for the oximetry sensor connecting, with the sensor label, a connected tag and
 * green EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEASpo2Connected : DEALog
    {
        public DEASpo2Connected()
        {
            TranslationName = "Sensor de oximetria";
            TranslationTagName = "Conectado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
