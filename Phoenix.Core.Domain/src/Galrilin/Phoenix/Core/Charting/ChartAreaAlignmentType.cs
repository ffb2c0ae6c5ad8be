namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Specify how Chart Areas can overlay for alignment purposes.
    /// </summary>
    /// <seealso cref="IChartArea.AlignmentType"/>.
    public enum ChartAreaAlignmentType
    {
        /// <summary>
        /// Disables alignment.
        /// </summary>
        None = 0,

        /// <summary>
        /// Chart Areas overlay based on their upper left corner position.
        /// </summary>
        Position = 1 << 0,

        /// <summary>
        /// Chart Areas overlay based on their inner plot area position.
        /// </summary>
        PlotPosition = 1 << 1,

        /// <summary>
        /// Chart Areas overlay based on their cursor positions.
        /// </summary>
        Cursor = 1 << 2,

        /// <summary>
        /// Chart Areas overlay based on their axes views.
        /// </summary>
        AxesView = 1 << 3,

        /// <summary>
        /// Chart Areas overlay each alignment type.
        /// </summary>
        All = Position | PlotPosition | Cursor | AxesView,
    }
}
