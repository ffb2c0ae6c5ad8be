using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Funnel series.
    /// </summary>
    public interface IFunnelSeries : ISeries
    {
        /// <summary>
        ///     Gets or sets color of callout line when data labels are placed outside the funnel graph.
        /// </summary>
        Color CalloutLineColor { get; set; }

        /// <summary>
        ///     Gets or sets how the inner labels are aligned in respect to the funnel segments.
        /// </summary>
        FunnelInnerLabelAlignment InnerLabelAlignment { get; set; }

        /// <summary>
        ///     Gets or sets the style of data point labels.
        /// </summary>
        FunnelLabelStyle FunnelLabelStyle { get; set; }

        /// <summary>
        ///     Gets or sets the minimum data point's height when FunnelStyle is set to FunnelStyle.Yiq. Specified either in
        ///     percentage units of Y axis.
        /// </summary>
        float MinPointHeight { get; set; }

        /// <summary>
        ///     Gets or sets the height of the funnel's neck. Specified in percentage of the height from
        ///     the chart area.
        /// </summary>
        float NeckHeight { get; set; }

        /// <summary>
        ///     Gets or sets the neck width. Specified in percentage of the width of the chart area.
        /// </summary>
        float NeckWidth { get; set; }

        /// <summary>
        ///     Gets or sets the location of the data point labels which are drawn outside the funnel.
        /// </summary>
        FunnelOutsideLabelPlacement OutsideLabelPlacement { get; set; }

        /// <summary>
        ///     Gets or sets the gap between points. Specified in percentage of the height of the chart area.
        /// </summary>
        float PointGap { get; set; }

        /// <summary>
        ///     Gets or sets the funnel style in which first point from each plot area segment is positioned.
        /// </summary>
        FunnelStyle FunnelStyle { get; set; }
    }
}
