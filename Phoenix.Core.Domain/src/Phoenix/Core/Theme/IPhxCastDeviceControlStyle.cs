namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Styles for the cast device chooser, connection and pairing screens.
    /// </summary>
    public interface IPhxCastDeviceControlStyle : IPhxCastStyle
    {
        /// <summary>
        /// Cast device chooser style
        /// </summary>
        IPhxCastStyle DeviceChooser { get; }

        /// <summary>
        /// Nested style for the connection controller, which has its own Navigation and Toolbar.
        /// </summary>
        IPhxCastConnectionControllerStyle ConnectionController { get; }

        /// <summary>
        /// Pairing dialog style
        /// </summary>
        IPhxCastStyle GuestModePairingDialog { get; }
    }
}
