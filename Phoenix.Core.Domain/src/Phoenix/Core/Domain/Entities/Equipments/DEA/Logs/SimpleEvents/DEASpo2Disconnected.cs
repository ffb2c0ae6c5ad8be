/*
 * DEA log event for the oximetry sensor disconnecting, sharing the sensor label with the other
 * oximetry events and using black EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEASpo2Disconnected : DEALog
    {
        public DEASpo2Disconnected()
        {
            TranslationName = "Sensor de oximetria";
            TranslationTagName = "Desconectado";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
