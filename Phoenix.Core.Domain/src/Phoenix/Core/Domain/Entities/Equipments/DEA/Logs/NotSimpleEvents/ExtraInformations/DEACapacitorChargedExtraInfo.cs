namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Capacitor value read when it finished charging.
    /// </summary>
    public class DEACapacitorChargedExtraInfo : DEAExtraInfo
    {
        public ushort CapacitorCharged { get; set; }
    }
}
