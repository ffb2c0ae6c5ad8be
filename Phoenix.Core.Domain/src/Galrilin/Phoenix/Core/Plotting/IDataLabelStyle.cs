/*
 * Cascading style for data labels. Labels are hidden by default, with a White label background,
 * Black text, and a font default given as the string "Arial, 8".
 */
using Galrilin.Phoenix.Core.Objects;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IDataLabelStyle : ICascadingStyle<IDataLabelStyle>, IStyleBase, IModifiable
  {
    [CascadingStyleProperty(false)]
    bool DisplayDataLabels { get; set; }

    [CascadingStyleProperty("White")]
    Color LabelBackColor { get; set; }

    [CascadingStyleProperty("Black")]
    Color FontColor { get; set; }

    [CascadingStyleProperty("Arial, 8")]
    Font Font { get; set; }
  }
}
