namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Code of the button pressed, as read from the log.
    /// </summary>
    public class DEAButtonPressedExtraInfo : DEAExtraInfo
    {
        public ushort ButtonPressed { get; set; }
    }
}
