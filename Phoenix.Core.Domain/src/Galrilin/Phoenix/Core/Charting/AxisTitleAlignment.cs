namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Alignment options for an axis title.
    /// </summary>
    public enum AxisTitleAlignment
    {
        /// <summary>
        /// The title is drawn next to the start of the axis.
        /// </summary>
        AxisStart,

        /// <summary>
        /// The title is centered on the axis.
        /// </summary>
        AxisCenter,

        /// <summary>
        /// The title is drawn next to the end of the axis.
        /// </summary>
        AxisEnd
    }
}
