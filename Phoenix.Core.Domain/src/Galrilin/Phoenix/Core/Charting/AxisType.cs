namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Specify a type of axis for a chart area.
    /// </summary>
    public enum AxisType
    {
        /// <summary>
        /// The X axis of the chart area.
        /// </summary>
        X,
        /// <summary>
        /// The Y axis of the chart area.
        /// </summary>
        Y,
        /// <summary>
        /// The secondary X axis of the chart area.
        /// </summary>
        X2,
        /// <summary>
        /// The secondary Y axis of the chart area.
        /// </summary>
        Y2
    }
}
