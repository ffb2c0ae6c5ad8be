namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Provides access to 3-Dimensional styling properties of a chart area.
    /// </summary>
    public interface IChartArea3DStyle
    {
        /// <summary>
        /// Determine whether to plot the chart as a 3-Dimensional object or not.
        /// </summary>
        bool Enable3D { get; set; }

        /// <summary>
        /// Determine whether to draw series in each chart area in the same position for comparison or stack. This takes effect when an doChart control contains more than one chart area.
        /// </summary>
        bool SeriesClustering { get; set; }

        /// <summary>
        /// Determine the style of lighting to use for the 3D chart area projections.
        /// </summary>
        LightingStyle LightingStyle { get; set; }

        /// <summary>
        /// Determine the level of perspective of the 3D chart. Values range from 0 to 100.
        /// </summary>
        int Perspective { get; set; }

        /// <summary>
        /// Determine the depth of the points in a chart. Values can range from 0 to 100.
        /// Use 0 to display a 2D chart and a non-zero value to display a 3D chart.
        /// </summary>
        int PointDepth { get; set; }

        /// <summary>
        /// Specify whether the the gap between the data points in a 3D chart.
        /// </summary>
        int PointGapDepth { get; set; }

        /// <summary>
        /// Determine whether the X axis will be perpendicular to the Y axis or not.
        /// </summary>
        bool UseRightAngleAxis { get; set; }

        /// <summary>
        /// Determine, in relative units, the depth of the side and bottom walls of the
        /// chart area. A value must be more than 0 (meaning that the chart is 2DRight for the walls to appear.
        /// </summary>
        /// <remarks>
        /// Pixel dimensions are obtained by multiplying the defined value using the chart Margin property. The
        /// released effect is dependent on the SeriesClustering property.
        /// </remarks>
        /// <example>
        /// If the chart margin is equal to 2 pixels, and the wall width is set to 3, the wall depth will be 6 pixels.
        /// </example>
        int WallWidth { get; set; }

        /// <summary>
        /// Determine the X angle of the chart area. Values can range from -90 to 90.
        /// </summary>
        int XAngle { get; set; }

        /// <summary>
        /// Determine the Y angle of the chart area. Values can range from -90 to 90. 
        /// </summary>
        int YAngle { get; set; }
    }
}
