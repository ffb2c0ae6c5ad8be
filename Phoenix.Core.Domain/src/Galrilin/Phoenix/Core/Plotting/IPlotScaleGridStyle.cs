using System.Drawing;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Grid line style for a scale. Grid lines are hidden by default and drawn as solid gray lines
    /// of width 1 when shown.
    /// </summary>
    public interface IPlotScaleGridStyle : ICascadingStyle<IPlotScaleGridStyle>
    {
        /// <summary>
        /// Toggles the visibility of the grid lines associated with the Scale.
        /// </summary>
        [CascadingStyleProperty(false)]
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the color of the grid lines associated with the Scale.
        /// </summary>
        [CascadingStyleProperty("Gray")]
        Color LineColor { get; set; }

        /// <summary>
        /// Gets or sets the type of line to use for the grid lines associated with the Scale.
        /// </summary>
        [CascadingStyleProperty(LineStyle.Solid)]
        LineStyle LineStyle { get; set; }

        /// <summary>
        /// Gets or sets the width of the lines associated with the Scale.
        /// </summary>
        [CascadingStyleProperty(1)]
        int LineWidth { get; set; }
    }
}
