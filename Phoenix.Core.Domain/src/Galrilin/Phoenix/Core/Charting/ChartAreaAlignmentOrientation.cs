namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Specify how Chart Areas can overlay for alignment and zooming purposes.
    /// </summary>
    /// <seealso cref="IChartArea.AlignmentOrientation"/>
    public enum ChartAreaAlignmentOrientation
    {
        /// <summary>
        /// Disables alignment.
        /// </summary>
        None = 0,

        /// <summary>
        /// Allows chart areas to overlay only in the horizontal direction.
        /// </summary>
        Horizontal = 1,

        /// <summary>
        /// Allows chart areas to overlay only in the vertical direction.
        /// </summary>
        Vertical = 2,

        /// <summary>
        /// Allows chart areas to overlay in both the horizontal and vertical directions.
        /// </summary>
        All = Horizontal | Vertical
    }
}
