namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Radar series.
    /// </summary>
    public interface IRadarSeries : IRadialSeries
    {
        /// <summary>
        ///     Gets or sets the radar drawing style used to plot series on the chart.
        /// </summary>
        RadarDrawingStyle RadarDrawingStyle { get; set; }
    }
}
