namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Energy of the shock delivered.
    /// </summary>
    public class DEAShockDeliveredExtraInfo : DEAExtraInfo
    {
        public ushort ShockEnergy { get; set; }
    }
}
