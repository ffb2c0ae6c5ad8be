/*
 * Declares the cascading layout settings for a plot: chart area sizes, spacings, title, legend and
 * caption areas, margins and export resolution. Most sizes take their default from a plot
 * configuration entry named in an attribute. Two scatter-plot sizes carry fixed cascading defaults
 * instead, and one offset has no default attribute. scaleSettings and LayoutChanged let
 * implementers rescale the values and announce changes.
 */
using System;
using Galrilin.Phoenix.Core.Charting;

namespace Galrilin.Phoenix.Core.Plotting
{
    public interface IPlotLayoutStyle : ICascadingStyle<IPlotLayoutStyle>
    {
        /// <summary>
        /// Width and height are the only configuration-bound entries here that pass notify: false.
        /// </summary>
        [DefaultPlotConfigurationProperty("PanelWidth", notify: false)]
        int ChartAreaWidth { get; set; }

        [DefaultPlotConfigurationProperty("PanelHeight", notify: false)]
        int ChartAreaHeight { get; set; }

        [DefaultPlotConfigurationProperty("PlotDecorationAreaSize", notify: true)]
        int ChartAreaDecorationAreaSize { get; set; }
        /// <summary>
        /// Carries no default attribute, unlike its neighbours.
        /// </summary>
        int ChartAreaTitleOffset { get; set; }

        [DefaultPlotConfigurationProperty("PlotChartSpacing", notify: true)]
        int InterChartAreaSpacing { get; set; }

        /// <summary>
        /// Entries named through nameof on PlotConfiguration are checked by the compiler, while the
        /// plain string names are not.
        /// </summary>
        [DefaultPlotConfigurationProperty(nameof(PlotConfiguration.PlotTitleAreaSize), notify: true)]
        int PlotTitleAreaSize { get; set; }

        /// <summary>
        /// Resolution in DPI(Dots Per Inch). This is applicable only for exporting charts as a image.
        /// </summary>
        [DefaultPlotConfigurationProperty(nameof(PlotConfiguration.ResolutionDPI), notify: true)]
        int ResolutionDPI { get; set; }

        [DefaultPlotConfigurationProperty(nameof(PlotConfiguration.PlotLegendAreaSize), notify: true)]
        int PlotLegendAreaSize { get; set; }

        [DefaultPlotConfigurationProperty("ScatterPlotChartOffSetSpacing", notify: true)]
        int ScatterPlotChartOffSetSpacing { get; set; }

        /// <summary>
        /// Fixed cascading defaults of 5 and 10 rather than configuration entries.
        /// </summary>
        [CascadingStyleProperty(5)]
        int ScatterPlotDecorationAreaSize { get; set; }

        [CascadingStyleProperty(10)]
        int ScatterPlotChartSpacing { get; set; }
        [DefaultPlotConfigurationProperty("PlotLegendTextWrap", notify: true)]
        int PlotLegendTextWrap { get; set; }

        [DefaultPlotConfigurationProperty("PlotCaptionAreaSize", notify: true)]
        int PlotCaptionAreaSize { get; set; }


        [DefaultPlotConfigurationProperty(nameof(PlotConfiguration.OuterMarginSize), notify: true)]
        int OuterMarginSize { get; set; }
        void scaleSettings(float scaleFactor);

        event EventHandler LayoutChanged;
    }
}
