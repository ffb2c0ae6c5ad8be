using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Provides access to style-related properties of an axis.
    /// </summary>
    public interface IAxisStyle
    {
        /// <summary>
        /// Determine the arrow type displayed on the axis.
        /// </summary>
        AxisArrowType ArrowType { get; set; }

        /// <summary>
        /// Specify whether to let alternating stripes inside the chart area boundaries be drawn.
        /// </summary>
        bool Interlaced { get; set; }

        /// <summary>
        /// Determines the color of the alternating stripes inside the chart area boundaries.
        /// </summary>
        Color InterlacedColor { get; set; }

        /// <summary>
        /// Determine the color of the axis line.
        /// </summary>
        Color LineColor { get; set; }

        /// <summary>
        /// Determines the style of the axis line.
        /// </summary>
        LineStyle LineStyle { get; set; }

        /// <summary>
        /// Determine the pixel width of the axis line.
        /// </summary>
        int LineWidth { get; set; }

        /// <summary>
        /// Specify how to align the title on the axis.
        /// </summary>
        AxisTitleAlignment TitleAlignment { get; set; }

        /// <summary>
        /// Determine the color of the title displayed on the axis.
        /// </summary>
        Color TitleColor { get; set; }

        /// <summary>
        /// Determine the font of the title displayed on the axis.
        /// </summary>
        Font TitleFont { get; set; }

        /// <summary>
        /// Specify whether to calculate and show all the labels of the axis in the logarithmic scale.
        /// </summary>
        bool Logarithmic { get; set; }

        /// <summary>
        /// Determine the logarithm base number used to calculate the logarithmic function. Applies only if the Logarithmic property is set to true.
        /// </summary>
        double LogarithmBase { get; set; }

        /// <summary>
        /// Specifies whether to show the axis labels or not.
        /// </summary>
        bool LabelsVisible { get; set; }

        /// <summary>
        /// Determine the font of the axis labels.
        /// </summary>
        Font LabelFont { get; set; }

        /// <summary>
        /// Determine the font color of the axis labels.
        /// </summary>
        Color LabelFontColor { get; set; }

        /// <summary>
        /// Determines the angle, in degrees, of the axis labels. Ranges from -90 to 90.
        /// </summary>
        int LabelFontAngle { get; set; }

        /// <summary>
        /// Specify whether to stagger the axis labels like a zigzag.
        /// </summary>
        bool LabelIsStaggered { get; set; }

        /// <summary>
        /// Specify whether to fit labels on an axis so all of the labels will be shown horizontally.
        /// </summary>
        /// <remarks>
        /// This option is meant only for labels that appear along the bottom X axis.
        /// <para>
        /// This property cannot be enabled when the LabelFontAngle property is non-zero, and LabelIsStaggered is true.
        /// </para>
        /// If the LabelFontAngle property is set to a non-zero value, it will take precedence and an auto-fit 
        /// will not be performed.
        /// </remarks>
        bool IsLabelAutoFit { get; set; }

        /// <summary>
        /// Determine the format of the axis labels. This is a .NET Framework format string.
        /// </summary>
        string LabelFormat { get; set; }

        /// <summary>
        /// Determine the interval separation of the axis labels on an axis.
        /// </summary>
        double LabelInterval { get; set; }

        /// <summary>
        /// Specify whether to allow the chart to auotmatically calculate the interval separation between axis labels.
        /// </summary>
        bool UseAutoLabelInterval { get; set; }

        /// <summary>
        /// Calculate the interval separation between axis labels automatically. Calling this method will cause the chart to reflow.
        /// </summary>
        void ResetLabelInterval();

        /// <summary>
        /// Calculate the axis label interval offset automatically. Calling this method will cause the chart to reflow.
        /// </summary>
        void ResetLabelIntervalOffset();

        /// <summary>
        /// Determine the interval offset between the minimum number the axis shows and the starting number of the labels.
        /// </summary>
        double LabelIntervalOffset { get; set; }

        /// <summary>
        /// Specify whether to allow the chart automatically calculates the axis label interval offset.
        /// </summary>
        bool UseAutoLabelIntervalOffset { get; set; }

        /// <summary>
        /// Specify whether to position the axis labels to the interval offset. This property applies only to category
        /// axes which do not have the UseAutoLabelIntervalOffset property enabled.
        /// </summary>
        bool UseOffsetLabels { get; set; }

        /// <summary>
        /// Specify whether to truncate the axis labels to be within the chart area. This property applies only to category axes that do not have the UseOffsetLabels property enabled.
        /// </summary>
        bool UseTruncatedLabels { get; set; }
    }
}
