using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Provides access to properties of a chart axis.
    /// </summary>
    public interface IAxis : IAxisStyle
    {
        /// <summary>
        /// Determine the title that is displayed by this axis.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Determine whether to show the title of this axis or not.
        /// </summary>
        bool TitleVisible { get; set; }

        /// <summary>
        /// Get the type of axis.
        /// </summary>
        AxisType AxisType { get; }

        /// <summary>
        /// Determine whether to show this axis or not.
        /// </summary>
        AxisVisibleState Visible { get; set; }

        /// <summary>
        /// Specify the greatest value of this axis. Manually setting this property will override the maximum value calculated by the chart.
        /// </summary>
        double MaximumValue { get; set; }

        /// <summary>
        /// Specify the least value of this axis. Manually setting this property will override the minimum value calculated by the chart.
        /// </summary>
        double MinimumValue { get; set; }

        /// <summary>
        /// Specify whether to allow the chart to automatically calculate the maximum value of this axis.
        /// </summary>
        bool UseAutoMaximumValue { get; set; }

        /// <summary>
        /// Calculate the maximum value of this axis automatically. Calling this method will cause the chart to reflow.
        /// </summary>
        void ResetMaximumValue();

        /// <summary>
        /// Calculate the minimum value of this axis automatically. Calling this method will cause the chart to reflow.
        /// </summary>
        void ResetMinimumValue();

        /// <summary>
        /// Specify whether to allow the chart to automatically calculate the minimum value of this axis.
        /// </summary>
        bool UseAutoMinimumValue { get; set; }

        /// <summary>
        /// Determine the interval separation of the axis between grid lines(ticker marks). Manually setting this property will override the interval calculated by the chart.
        /// </summary>
        double AxisInterval { get; set; }

        /// <summary>
        /// Specify whether to allow the chart to automatically calculate the interval separation of this axis between grid lines(ticker marks).
        /// </summary>
        bool UseAutoAxisInterval { get; set; }

        /// <summary>
        /// Determine the axis interval offset between the minimum number the axis shows and the starting number. Manually setting this property will override the value calculated by the chart.
        /// </summary>
        double AxisIntervalOffset { get; set; }

        /// <summary>
        /// Determine the crossing value of the axis to the perpendicular oriented axis.
        /// </summary>
        double Crossing { get; set; }

        /// <summary>
        /// Specify whether to allow the chart to automatically calculate the axis interval offset.
        /// </summary>
        bool UseAutoAxisIntervalOffset { get; set; }

        /// <summary>
        /// Determine custom information contained in the object.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Calculate the interval automatically. Calling this method will cause the chart to reflow.
        /// </summary>
        void ResetAxisInterval();

        /// <summary>
        /// Calculate the interval offset automatically. Calling this method will cause the chart to reflow.
        /// </summary>
        void ResetAxisIntervalOffset();

        /// <summary>
        /// Round the axis maximim and minimum values to the closest interval. Calling this method will cause the chart to reflow.
        /// </summary>
        void RoundAxisValues();

        /// <summary>
        /// Get the major grid of this axis.
        /// </summary>
        IAxisGrid MajorGrid { get; }

        /// <summary>
        /// Get the minor grid of this axis.
        /// </summary>
        IAxisGrid MinorGrid { get; }

        /// <summary>
        /// Get the major tick mark of this axis.
        /// </summary>
        IAxisTickMark MajorTickMark { get; }

        /// <summary>
        /// Get the minor tick mark of this axis.
        /// </summary>
        IAxisTickMark MinorTickMark { get; }

        /// <summary>
        /// Get the collection of drawn stripe lines on the axis.
        /// </summary>
        IStripeLineCollection StripeLines { get; }

        /// <summary>
        /// Create a new drawn stripe line for the axis.
        /// </summary>
        /// <returns>The new IStripeLine object.</returns>
        IStripeLine NewStripeLine();

        /// <summary>
        /// Returns the collection of custom labels on the axis.
        /// </summary>
        ICustomLabelCollection CustomLabels { get; }

        /// <summary>
        /// Update the scale view of the axis.
        /// </summary>
        void UpdateScaleView();
    }
}
