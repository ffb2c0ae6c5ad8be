using Galrilin.Phoenix.Core.Objects;
using System;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Provides an interface for revealing publicly accessible chart member data, styling, and events.
    /// </summary>
    [DisplayableObject]
    public interface IChartData : IChartElement
    {
        /// <summary>
        /// Determine the background color of the chart.
        /// </summary>
        Color BackColor { get; set; }

        /// <summary>
        /// Determine the ending gradient color of the chart.
        /// </summary>
        Color BackGradientEndColor { get; set; }

        /// <summary>
        /// Specifies the gradient style of the chart background.
        /// </summary>
        GradientType BackGradientType { get; set; }

        /// <summary>
        /// Determine the color of the border.
        /// </summary>
        Color BorderColor { get; set; }

        /// <summary>
        /// Determines the border style of the chart.
        /// </summary>
        LineStyle BorderStyle { get; set; }

        /// <summary>
        /// Determines the width of the chart border in pixels.
        /// </summary>
        int BorderWidth { get; set; }

        /// <summary>
        /// Determine the width and height, in pixels, of the chart region to draw on.
        /// </summary>
        /// <remarks>
        /// The Size corresponds to the size of the chart element (including any chart control's borders) that is bound to the series.
        /// </remarks>
        Size Size
        {
            // The size includes the chart control's borders.
            get; set;
        }

        /// <summary>
        /// An event that is raised when the user clicks on any part of the chart.
        /// </summary>
        event EventHandler ChartSelected;

        /// <summary>
        /// An event that is raised when the user clicks on a stripe line on the chart.
        /// </summary>
        event AxisStripeLineSelectedEventHandler AxisStripeLineSelected;

        /// <summary>
        /// An event that is raised when a user selects an axis title.
        /// </summary>
        event AxisSelectedEventHandler AxisTitleSelected;

        /// <summary>
        /// An event that is raised when a chart legend is selected.
        /// </summary>
        event ChartLegendSelectedEventHandler ChartLegendSelected;

        /// <summary>
        /// An event that is raised when a chart title is selected.
        /// </summary>
        event ChartTitleSelectedEventHandler ChartTitleSelected;
    }
}
