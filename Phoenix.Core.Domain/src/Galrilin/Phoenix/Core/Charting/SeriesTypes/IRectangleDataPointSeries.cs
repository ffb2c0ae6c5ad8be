namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Represents a point data series, which can represent a series as bars or rectangles. 
    /// </summary>
    public interface IRectangleDataPointSeries : ISeries
    {
        /// <summary>
        ///     This property allows you to set the maximum pixel width for the points in the plot area. If the point width
        ///     in pixels is greater than the value supplied, then the points will be drawn at the given maximum width.
        /// </summary>
        int MaxPixelPointWidth { get; set; }

        /// <summary>
        ///     This property allows you to set the minimum pixel width for the points in the plot area. If the point width
        ///     in pixels is less than the value supplied, then the points will be drawn at the given minimum width.
        /// </summary>
        int MinPixelPointWidth { get; set; }

        /// <summary>
        ///     This property allows you to set the pixel width for the points in the plot area when the width
        ///     is calculated to be less than or equal to zero. This is different than MinPixelPointWidth as that
        ///     only takes effect when the calculated point width is greater than 0.
        /// </summary>
        int PixelPointWidth { get; set; }

        /// <summary>
        ///     This indicates the width in pixels of the point in the plot area. This value defaults to auto, which
        ///     means that the width is calculated. If the plot area is set to side-by-side, or if the plot area is stacked
        ///     then the width of the points is calculated such that they do not overlap or exceed the plot area's width.
        /// </summary>
        float PointWidth { get; set; }
    }
}
