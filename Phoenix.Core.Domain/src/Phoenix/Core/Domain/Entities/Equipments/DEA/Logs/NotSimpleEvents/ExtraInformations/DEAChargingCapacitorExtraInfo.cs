namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Capacitor value read while it was charging.
    /// </summary>
    public class DEAChargingCapacitorExtraInfo : DEAExtraInfo
    {
        public ushort CapacitorCharging { get; set; }
    }
}
