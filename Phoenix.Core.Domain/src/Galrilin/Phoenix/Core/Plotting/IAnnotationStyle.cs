/*
 * Cascading style for annotations. Each CascadingStyleProperty attribute gives a property's
 * default, with colors written as names such as "Black" or "Transparent" and the shape defaulting
 * to Rectangle.
 */
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IAnnotationStyle : ICascadingStyle<IAnnotationStyle>, IStyleBase, IModifiable
  {
    [CascadingStyleProperty("Transparent")]
    Color BackgroundColor { get; set; }

    [CascadingStyleProperty(AnnotationShape.Rectangle)]
    AnnotationShape Shape { get; set; }

    [CascadingStyleProperty("Black")]
    Color ShapeBorderColor { get; set; }

    [CascadingStyleProperty(LineStyle.NotSet)]
    LineStyle ShapeBorderStyle { get; set; }

    [CascadingStyleProperty(1)]
    int ShapeBorderWidth { get; set; }

    [CascadingStyleProperty("Black")]
    Color TextColor { get; set; }

    /// <summary>
    /// TextFont takes its default from the AnnotationFont plot configuration property rather than
    /// from a CascadingStyleProperty attribute.
    /// </summary>
    [DefaultPlotConfigurationProperty("AnnotationFont", true)]
    Font TextFont { get; set; }
  }
}
