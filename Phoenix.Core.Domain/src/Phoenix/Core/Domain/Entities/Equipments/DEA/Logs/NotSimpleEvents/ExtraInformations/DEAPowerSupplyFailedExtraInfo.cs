namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// One flag per power rail, set when the log marks that rail.
    /// </summary>
    public class DEAPowerSupplyFailedExtraInfo : DEAExtraInfo
    {
        public bool Ps_3V3BkpPg { get; set; }
        public bool Ps_3V3Pg { get; set; }
        public bool Ps_4V5Pg { get; set; }
        public bool Ps_5VPg { get; set; }
        public bool Ps_12VPg { get; set; }
    }
}
