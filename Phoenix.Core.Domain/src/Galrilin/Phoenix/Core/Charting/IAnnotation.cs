using Galrilin.Phoenix.Core.Objects;
using System.ComponentModel;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Represents a basic drawn region marking a location of interest on a chart.
    /// </summary>
    public interface IAnnotation : INotifyPropertyChanged
    {
        /// <summary>
        /// Get the underlying chart component to this annotation.
        /// </summary>
        IChart Chart { get; }

        /// <summary>
        /// Determine the background color of this annotation. Not supported for all annotation shapes.
        /// </summary>
        Color BackColor { get; set; }

        /// <summary>
        /// Determine the font of the text displayed on an interactive annotation.
        /// </summary>
        /// <remarks>
        /// This property may be unsupported in future versions of the chart control, where the Text of an annotation may not be displayed on interactive annotations.
        /// </remarks>
        Font Font { get; set; }

        /// <summary>
        /// Determine the font color of the text displayed on an interactive annotation.
        /// </summary>
        /// <remarks>
        /// This property may be unsupported in future versions of the chart control, where the Text of an annotation may not be displayed on interactive annotations.
        /// </remarks>
        Color ForeColor { get; set; }

        /// <summary>
        /// Determine the color of the border line of this annotation.
        /// </summary>
        Color LineColor { get; set; }

        /// <summary>
        /// Determine the border line style of this drawn annotation.
        /// </summary>
        LineStyle LineDashStyle { get; set; }

        /// <summary>
        /// Determine the width, in pixels, of the border line of this annotation.
        /// </summary>
        int LineWidth { get; set; }

        /// <summary>
        /// Determine whether this annotation may be moved on the chart control.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Determine the shape of this annotation.
        /// </summary>
        AnnotationShape Shape { get; set; }

        /// <summary>
        /// Determine the text label of this annotation.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Determine the X coordinate of this annotation.
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Determine the Y coordinate of this annotation.
        /// </summary>
        double Y { get; set; }
    }
}
