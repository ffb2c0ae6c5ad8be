using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for the measured patient impedance, shown in blue.
    /// </summary>
    public class DEAPatientImpedance : DEALog
    {
        public DEAPatientImpedance() : base()
        {
            TranslationName = "Paciente";
            TranslationTagName = "Impedância";
            EPalletColors = EnumPalletColors.BLUE_PALLET;
        }
    }
}
