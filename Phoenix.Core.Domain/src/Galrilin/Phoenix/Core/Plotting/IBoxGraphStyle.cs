/*
 * Cascading style for box graphs. Unlike the bar and column styles, its background defaults to
 * "Empty" rather than "Black", and it has no bar width.
 */
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IBoxGraphStyle : ICascadingStyle<IBoxGraphStyle>, IStyleBase, IModifiable
  {
    [CascadingStyleProperty("Empty")]
    Color BackgroundColor { get; set; }

    [CascadingStyleProperty("Black")]
    Color BorderColor { get; set; }

    [CascadingStyleProperty(LineStyle.Solid)]
    LineStyle BorderStyle { get; set; }

    [CascadingStyleProperty(1)]
    int BorderWidth { get; set; }
  }
}
