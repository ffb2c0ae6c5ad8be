using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Pyramid series.
    /// </summary>
    public interface IPyramidSeries : ISeries
    {
        /// <summary>
        ///     Gets or sets color of callout line when data labels are placed outside the pyramid graph.
        /// </summary>
        Color CalloutLineColor { get; set; }

        /// <summary>
        ///     Gets or sets how the inner labels are aligned in respect to the pyramid segments.
        /// </summary>
        FunnelInnerLabelAlignment InnerLabelAlignment { get; set; }

        /// <summary>
        ///     Gets or sets the style of data point labels.
        /// </summary>
        FunnelLabelStyle PyramidLabelStyle { get; set; }

        /// <summary>
        ///     Gets or sets the minimum data point's height. Specified in percentage of the height of the chart area.
        /// </summary>
        float MinPointHeight { get; set; }

        /// <summary>
        ///     Gets or sets the location of the data point labels which are drawn outside the pyramid.
        /// </summary>
        FunnelOutsideLabelPlacement OutsideLabelPlacement { get; set; }

        /// <summary>
        ///     Gets or sets the gap between points. Specified in percentage of the height of the chart area.
        /// </summary>
        float PointGap { get; set; }

        /// <summary>
        ///     Gets or sets the value indicating how the pyramid elements are drawn, as surface or linear shape.
        /// </summary>
        PyramidValueType PyramidValueType { get; set; }
    }
}
