/*
 * Cascading style for bar graphs, whose attribute defaults are a Black background and border, a
 * Solid border, BorderWidth 1 and BarWidth 10.
 */
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IBarGraphStyle : ICascadingStyle<IBarGraphStyle>, IStyleBase, IModifiable
  {
    /// <summary>
    /// The background default is Black, the same as the border, so bars and their borders start in
    /// one color.
    /// </summary>
    [CascadingStyleProperty("Black")]
    Color BackgroundColor { get; set; }

    [CascadingStyleProperty("Black")]
    Color BorderColor { get; set; }

    [CascadingStyleProperty(LineStyle.Solid)]
    LineStyle BorderStyle { get; set; }

    [CascadingStyleProperty(1)]
    int BorderWidth { get; set; }

    [CascadingStyleProperty(10)]
    int BarWidth { get; set; }
  }
}
