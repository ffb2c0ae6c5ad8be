namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Polar series.
    /// </summary>
    public interface IPolarSeries : IRadialSeries
    {
        /// <summary>
        ///     Gets or sets the style of connecting polar series points with lines.
        /// </summary>
        PolarDrawingStyle PolarDrawingStyle { get; set; }
    }
}
