using System.Drawing;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Plot wide settings that supply the default values of the plot styles, by property name.
    /// </summary>
    public class PlotConfiguration
    {
        public int PlotTitleAreaSize { get; set; }

        public int ResolutionDPI { get; set; }

        public int PlotLegendAreaSize { get; set; }

        public int OuterMarginSize { get; set; }

        public Font LegendFont { get; set; }
    }
}
