using System;
using System.ComponentModel;
using System.Drawing;
using Galrilin.Phoenix.Core.Charting;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Legend appearance and placement. The font comes from PlotConfiguration and every other
    /// member has a fixed cascading default.
    /// </summary>
    public interface IPlotLegendStyle : ICascadingStyle<IPlotLegendStyle>
    {
        /// <summary>
        /// Gets or sets the back color of the legend.
        /// </summary>
        [CascadingStyleProperty("Transparent")]
        Color BackColor { get; set; }

        /// <summary>
        /// Gets or sets the border color of the legend.
        /// </summary>
        [CascadingStyleProperty("Empty")]
        Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the type of the border line.
        /// </summary>
        [CascadingStyleProperty(LineStyle.Solid)]
        LineStyle BorderStyle { get; set; }

        /// <summary>
        /// Gets or sets the width of the border line.
        /// </summary>
        [CascadingStyleProperty(1)]
        int BorderWidth { get; set; }

        /// <summary>
        /// Gets or sets the font of the text inside the title block.
        /// </summary>
        [DefaultPlotConfigurationProperty(nameof(PlotConfiguration.LegendFont), notify: true)]
        Font Font { get; set; }

        /// <summary>
        /// Specifies the color of the text inside the title block.
        /// </summary>
        [CascadingStyleProperty("Black")]
        Color FontColor { get; set; }

        /// <summary>
        /// Specifies the legend text horizontal alignment within the legend area.
        /// </summary>
        [CascadingStyleProperty(LegendAlignment.Center)]
        LegendAlignment Alignment { get; set; }

        /// <summary>
        /// Specifies the docking position of the legend.
        /// </summary>
        [CascadingStyleProperty(LegendDocking.Right)]
        LegendDocking Docking { get; set; }

        /// <summary>
        /// Specifies whether the legend should be docked inside the chart area which allows the area to be
        /// resized to fit the size of the legend.
        /// </summary>
        /// <remarks>To use the DockInsideChartArea property the legend must not be docked AtTop or
        /// AtBottom. The Legend.Docking property must be set to Left or Right first before setting the DockInsideChartArea property to true.</remarks>
        [CascadingStyleProperty(false)]
        bool DockInsideChartArea { get; set; }
        /// <summary>
        /// Container that determines the position and size of the legend when <see cref="BorderStyle" /> is set to FreeFloating.
        /// </summary>
        IPlotLegendPosition Position { get; }

        /// <summary>
        /// Flag to show or hide the legend.
        /// </summary>
        [CascadingStyleProperty(true)]
        bool Visible { get; set; }

        /// <summary>
        /// Setting that determines the style of the legend display.
        /// </summary>
        [CascadingStyleProperty(LegendDisplayStyle.Column)]
        LegendDisplayStyle LegendDisplayStyle { get; set; }

        /// <summary>
        /// Setting to determine what text appears in the legend.
        /// </summary>
        [CascadingStyleProperty(LegendTextStyle.Value)]
        LegendTextStyle LegendTextStyle { get; set; }

        /// <summary>
        /// Setting to determine if text in legend should be shrunk automatically to fit in legend.
        /// </summary>
        [CascadingStyleProperty(true)]
        bool AutoFitText { get; set; }

        /// <summary>
        /// Default layout flags for legend entries and groups. Group numbers are hidden by default.
        /// </summary>
        [CascadingStyleProperty(true)]
        bool DisplayItemsWithEqualSpace { get; set; }

        [CascadingStyleProperty(true)]
        bool DisplayGraphNamesInLegendGroups { get; set; }

        [CascadingStyleProperty(false)]
        bool DisplayGroupNumberInLegend { get; set; }

        /// <summary>
        /// Raised when Visible changes.
        /// </summary>
        event EventHandler VisibleChanged;
    }
}
