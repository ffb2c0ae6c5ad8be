using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Represents a chart area which manages drawing, axes, and series access for a chart component.
    /// </summary>
    public interface IChartArea : IChartElement
    {
        /// <summary>
        /// Get the IAxis instance of the X axis of this chart area.
        /// </summary>
        IAxis XAxis { get; }

        /// <summary>
        /// Get the IAxis instance of the secondary X axis of this chart area.
        /// </summary>
        IAxis SecondaryXAxis { get; }

        /// <summary>
        /// Get the IAxis instance of the Y axis of this chart area.
        /// </summary>
        IAxis YAxis { get; }

        /// <summary>
        /// Get the IAxis instance of the secondary Y axis of this chart area.
        /// </summary>
        IAxis SecondaryYAxis { get; }

        /// <summary>
        /// Get the ILegend instance that determines the drawing of the series legend for this chart area.
        /// </summary>
        ILegend Legend { get; }

        /// <summary>
        /// Specify whether to use the main chart's legend for this chart area.
        /// </summary>
        bool UseGeneralChartLegend { get; set; }

        /// <summary>
        /// Get the collection of titles for this chart area.
        /// </summary>
        ITitleCollection Titles { get; }

        /// <summary>
        /// Create a new title for this chart area.
        /// </summary>
        ITitle NewTitle();

        /// <summary>
        /// Get the collection of series that this chart area has access to draw.
        /// </summary>
        ISeriesCollection Series { get; }

        /// <summary>
        /// Get the IChartArea3DStyle instance that provides support for plotting data contained in the chart area in a three-dimensional format.
        /// </summary>
        IChartArea3DStyle Area3DStyle { get; }

        /// <summary>
        /// Determine the background color of the plot area.
        /// </summary>
        Color BackColor { get; set; }

        /// <summary>
        /// Determine the ending gradient color of the plot area.
        /// </summary>
        Color BackGradientEndColor { get; set; }

        /// <summary>
        /// Determines the gradient style of the plot area background.
        /// </summary>
        GradientType BackGradientType { get; set; }

        /// <summary>
        /// Set or return the color of the border of the plot area.
        /// </summary>
        Color BorderColor { get; set; }

        /// <summary>
        /// Determines the border style of the plot area.
        /// </summary>
        LineStyle BorderStyle { get; set; }

        /// <summary>
        /// Determines the width of the plot area border in pixels.
        /// </summary>
        int BorderWidth { get; set; }

        /// <summary>
        /// Determine the color of the shadow of the plot area.
        /// </summary>
        Color ShadowColor { get; set; }

        /// <summary>
        /// Determine the width of the shadow of the plot area in pixels. This value can be 0 to disable the shadow.
        /// </summary>
        int ShadowOffset { get; set; }

        /// <summary>
        /// Determine the device resolution in dots per inch (DPI) which is used for sizing graphics. If this property is zero, QuickChart.NET automatically determines the resolution of the video display from which to draw.
        /// </summary>
        int ResolutionDPI { get; set; }

        /// <summary>
        /// Determine the top-left corner of the rectangular area where the plot area is drawn.
        /// </summary>
        IPercentagePosition Position { get; }

        /// <summary>
        /// Returns or sets the relative position, inside the iChartArea, of the inner plot area (the area within the axes),
        /// using %s (percentages) and in relation to the total area of the iChartArea. The PlotPosition property is related
        /// to the Position property of the iChartArea control, which returns or sets the rectangular area for the control
        /// (the chart area), in relation to the entire control.
        /// </summary>
        IPercentagePosition PlotPosition { get; }

        /// <summary>
        /// Determine the chart area that this chart area aligns with.
        /// </summary>
        IChartArea AlignWithChartArea { get; set; }

        /// <summary>
        /// Determine how this chart area aligns with another chart area.
        /// </summary>
        ChartAreaAlignmentType AlignmentType { get; set; }

        /// <summary>
        /// Determine the orientation applied when aligning with another chart area.
        /// </summary>
        /// <seealso cref="AlignmentType"/>
        ChartAreaAlignmentOrientation AlignmentOrientation { get; set; }

        /// <summary>
        /// Refresh the reference to all series in this chart and reflow the data.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Update the internal graph coordinates and chart drawing data. This method will be called after underlying series data has changed.
        /// </summary>
        void RefreshData();

        ///<summary>
        /// The name of a numeric column to condition columns by. Only valid for interactive charts.
        ///</summary>
        object RowCondition { get; set; }

        ///<summary>
        /// The name of a numeric column to condition columns by. Only valid for interactive charts.
        ///</summary>
        object ColumnCondition { get; set; }

        /// <summary>
        /// Get whether the contained chart is visible or not.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Recalculate axes scaling properties based on series data and axes settings specified by the user
        /// </summary>
        void RecalculateAxesScale();
    }
}
