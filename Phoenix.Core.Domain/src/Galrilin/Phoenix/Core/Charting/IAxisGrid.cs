using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Defines the grid marks along an axis.
    /// </summary>
    public interface IAxisGrid
    {
        /// <summary>
        /// Specify whether to show the grids.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Determine the interval of the grids. Manually setting this property will override the value calculated by the chart.
        /// </summary>
        double Interval { get; set; }

        /// <summary>
        /// Specify whether to allow the chart to automatically calculate the interval between grids.
        /// </summary>
        bool UseAutoInterval { get; set; }

        /// <summary>
        /// Calculate the interval between grids automatically. Calling this method will cause the chart to reflow.
        /// </summary>
        void ResetInterval();

        /// <summary>
        /// Determine the color of the grids on the axis.
        /// </summary>
        Color LineColor { get; set; }

        /// <summary>
        /// Determine the line style of the grids on the axis.
        /// </summary>
        LineStyle LineStyle { get; set; }

        /// <summary>
        /// Determine the pixel width of the grids on the axis.
        /// </summary>
        int LineWidth { get; set; }
    }
}
