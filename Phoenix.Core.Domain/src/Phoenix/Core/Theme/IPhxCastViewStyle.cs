namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Base intarface for the cast component style options.
    /// </summary>
    public interface IPhxCastViewStyle : IPhxCastStyle
    {
        /// <summary>
        /// Styling for the devce control component
        /// </summary>
        IPhxCastDeviceControlStyle DeviceControl { get; }

        /// <summary>
        /// Styling for media control component
        /// </summary>
        IPhxCastMediaControlStyle MediaControl { get; }

        /// <summary>
        /// Styling for instruction component
        /// </summary>
        IPhxCastStyle Instructions { get; }
    }
}
