using System.Drawing;
using Galrilin.Phoenix.Core.Charting;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Full style for one graph. It adds per-type sub-styles and category handling on top of the
    /// shared marker, label and line styles.
    /// </summary>
    public interface IGraphStyle : IGraphStyleBase<IGraphStyle>
    {
        /// <summary>
        /// Category value this style applies to. ApplyCategoricalStyles rebuilds the per-category
        /// styles from this value.
        /// </summary>
        string Category { get; set; }
        /// <summary>
        /// Sub-styles for each graph type. Only the one matching GraphType is expected to affect
        /// rendering.
        /// </summary>
        IBoxGraphStyle BoxGraphStyle { get; }
        IHistogramGraphStyle HistogramGraphStyle { get; }
        IBarGraphStyle BarGraphStyle { get; }
        IColumnGraphStyle ColumnGraphStyle { get; }
        IErrorBarGraphStyle ErrorBarStyle { get; }
        /// <summary>
        /// Hides the base GraphType so the type can be read directly from the style.
        /// </summary>
        new GraphType GraphType { get; }
        /// <summary>
        /// Gets a flag for retrieving a new style.
        /// </summary>
        /// <param name="category">The category to get a style for.</param>
        /// <returns>A graph style for the passed in category.</returns>
        IGraphStyle GetCategorical(string category);
        /// <summary>
        /// Gets a collection of Graph Styles that are categories.
        /// </summary>
        /// <returns></returns>
        IGraphStyle[] GetCategoricalStyles();
        /// <summary>
        /// Repopulates the categorical styles based on the category property.
        /// </summary>
        void ApplyCategoricalStyles();

        /// <summary>
        /// Flag to clear the 'override' settings for this style.
        /// </summary>
        void ClearCustomStyle();
        /// <summary>
        /// Applies a line style to the specified target.
        /// </summary>
        /// <param name="target">The target to apply the style to.</param>
        /// <param name="lineGraphStyle">The line style to apply.</param>
        void ApplyLineStyle(IGraphStyle target, ILineGraphStyle lineGraphStyle);
        /// <summary>
        /// Applies a marker style to the specified target.
        /// </summary>
        /// <param name="target">The target to apply the style to.</param>
        /// <param name="markerStyle">The marker style to apply.</param>
        void ApplyMarkerStyle(IGraphStyle target, IMarkerStyle markerStyle);

        //PD-16358
        GraphGroupingOptions GroupingOptions { get; set; }
        /// <summary>
        /// Which group drives coloring when the graph is split by GroupVariables.
        /// </summary>
        string GroupToColor { get; set; }
        bool ShowGroupsInLegend { get; set; }
        /// <summary>
        /// Flag that requests a reset of the style. It is settable, so persisted state can carry
        /// it.
        /// </summary>
        bool ResetStyle { get; set; }
        /// <summary>
        /// Returns a text version of the legend for the graph. 
        /// </summary>
        string LegendText { get; set; }

        /// <summary>
        /// Pie charts palette offset to show item from different part of color palette.
        /// </summary>
        int PaletteOffset { get; set; }
    }

    /// <summary>
    /// Self-referencing generic so that cascading resolution returns the derived style type. T must
    /// be the implementing interface itself.
    /// </summary>
    public interface IGraphStyleBase<T> : ICascadingStyle<T>, IStyleBase where T : IGraphStyleBase<T>
    {
        /// <summary>
        /// Gets a set of properties for defining the display appearance of markers in this graph.
        /// </summary>
        IMarkerStyle MarkerStyle { get; }

        /// <summary>
        /// Gets a set of properties for defining the display appearance of labels in this graph.
        /// </summary>
        IDataLabelStyle DataLabelStyle { get; }

        /// <summary>
        /// Gets a set of properties for defining the display appearance of lines in this graph.
        /// </summary>
        ILineGraphStyle LineGraphStyle { get; }
    }

    /// <summary>
    /// Bar appearance for histograms. Each CascadingStyleProperty gives the fallback used when no
    /// level of the cascade sets the value.
    /// </summary>
    public interface IHistogramGraphStyle : ICascadingStyle<IHistogramGraphStyle>, IStyleBase, IModifiable
    {
        /// <summary>
        /// Gets or sets the color used to draw a border around each bar in the histogram.
        /// </summary>
        [CascadingStyleProperty("Black")]
        Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the color used to fill each bar in the histogram.
        /// </summary>
        [CascadingStyleProperty("Gray")]
        Color BackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the visual appearance of lines drawn in the histogram.
        /// </summary>
        [CascadingStyleProperty(LineStyle.Solid)]
        LineStyle BorderStyle { get; set; }

        /// <summary>
        /// Gets or sets whether a border will be drawn around each bar in the histogram. 
        /// </summary>
        [CascadingStyleProperty(1)]
        int BorderWidth { get; set; }
    }

    /// <summary>
    /// Line appearance for connecting data points. The defaults are a visible, solid, black line of
    /// size 1.
    /// </summary>
    public interface ILineGraphStyle : ICascadingStyle<ILineGraphStyle>
    {
        /// <summary>
        /// Whether the Lines should be displayed.
        /// </summary>
        [CascadingStyleProperty(true)]
        bool DisplayLines { get; set; }

        /// <summary>
        /// Color defaults are given by name as strings and resolved to System.Drawing colors.
        /// </summary>
        [CascadingStyleProperty("Black")]
        Color Color { get; set; }

        [CascadingStyleProperty(1)]
        int Size { get; set; }

        [CascadingStyleProperty(LineStyle.Solid)]
        LineStyle LineStyle { get; set; }
    }
}
