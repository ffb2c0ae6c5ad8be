/*
 * Cascading style for diagonal labels, with the font split into name, size and style (Tahoma, 12
 * and Bold by default) and visible by default.
 */
using Galrilin.Phoenix.Core.Objects;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IDiagonalLabelStyle : ICascadingStyle<IDiagonalLabelStyle>, IStyleBase, IModifiable
  {
    [CascadingStyleProperty("Tahoma")]
    string FontName { get; set; }

    [CascadingStyleProperty(12f)]
    float FontSize { get; set; }

    [CascadingStyleProperty(FontStyle.Bold)]
    FontStyle FontStyle { get; set; }

    [CascadingStyleProperty(true)]
    bool Visible { get; set; }
  }
}
