/*
 * DEA log event for a patient being detected, with patient and detected labels and green
 * EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAPatientDetected : DEALog
    {
        public DEAPatientDetected()
        {
            TranslationName = "Paciente";
            TranslationTagName = "Detectado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
