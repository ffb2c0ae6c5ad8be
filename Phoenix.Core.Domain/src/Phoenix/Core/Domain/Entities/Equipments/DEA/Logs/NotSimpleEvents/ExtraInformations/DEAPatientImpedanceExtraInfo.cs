namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Patient impedance in ohms.
    /// </summary>
    public class DEAPatientImpedanceExtraInfo : DEAExtraInfo
    {
        public double PatientImpedance { get; set; }
    }
}
