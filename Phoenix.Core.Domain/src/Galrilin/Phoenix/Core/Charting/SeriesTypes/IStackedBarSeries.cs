namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Stacked bar series.
    /// </summary>
    public interface IStackedBarSeries : IRectangleDataPointSeries
    {
        /// <summary>
        ///     Gets or sets the style of bar data point labels.
        /// </summary>
        BarLabelStyle BarLabelStyle { get; set; }
    }
}
