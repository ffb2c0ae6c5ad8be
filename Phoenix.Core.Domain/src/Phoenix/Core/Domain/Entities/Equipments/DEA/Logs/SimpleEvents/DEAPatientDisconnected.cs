/*
 * DEA log event for a patient disconnecting, sharing the patient label with the detection event
 * and using black EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAPatientDisconnected : DEALog
    {
        public DEAPatientDisconnected()
        {
            TranslationName = "Paciente";
            TranslationTagName = "Desconectado";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
