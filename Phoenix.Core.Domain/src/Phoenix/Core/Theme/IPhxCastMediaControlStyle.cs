namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Groups the styles for the cast playback controls.
    /// </summary>
    public interface IPhxCastMediaControlStyle : IPhxCastStyle
    {
        /// <summary>
        /// Styling for the mini cast controller
        /// </summary>
        IPhxCastStyle MiniController { get; }

        /// <summary>
        /// Styling for the expanded cast controller
        /// </summary>
        IPhxCastStyle ExpandedController { get; }

        /// <summary>
        /// Styling for the track selection controls, e.g. audio and subtitle track selection.
        /// </summary>
        IPhxCastStyle TrackSelector { get; }
    }
}
