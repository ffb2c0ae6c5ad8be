namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Chooses how the chart control uses the Size property: ignored when interactive, and used
    /// when rendered as an image or fitted to the screen.
    /// </summary>
    public enum ChartDisplayControlType
    {
        /// <summary>
        /// The control allows for user panning and custom resizing of the 
        /// chart area ( The Size property value will be ignored )
        /// </summary>
        Interactive = 0,

        /// <summary>
        /// The control provides a non-interactive view of the chart area 
        /// by using the Size property.
        /// </summary>
        Image = 1,

        /// <summary>
        /// The control is set to view the full size of the set Size 
        /// property as a view of the chart area.
        /// </summary>
        InteractiveFitToScreen = 2,
    }
}
