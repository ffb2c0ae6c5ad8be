namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Status byte of the log: the patient type when the paddles connect, or the feedback index
    /// sent to the FBR; UnableToParse marks a value out of range.
    /// </summary>
    public class DEAStatusExtraInfo : DEAExtraInfo
    {
        public byte Status { get; set; }
        public bool UnableToParse { get; set; }
    }
}
