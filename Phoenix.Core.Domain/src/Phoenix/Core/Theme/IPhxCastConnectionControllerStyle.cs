namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Describes the style used by the connection controller views such as the progress
    /// spinner, any text and the close button.
    /// </summary>
    public interface IPhxCastConnectionControllerStyle : IPhxCastStyle
    {
        /// <summary>
        /// Styling for the navigation control.
        /// </summary>
        IPhxCastStyle Navigation { get; }

        /// <summary>
        /// Styling for the toolbar, e.g. the action buttons.
        /// </summary>
        IPhxCastStyle Toolbar { get; }
    }
}
