using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Objects.WorkflowExproting;
using Galrilin.Phoenix.Core.Printing;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Shared plot contract covering rendering, sizing, lattice validation, image and XML export,
    /// and chart mouse events.
    /// </summary>
    [DisplayableObject]
    [FriendlyName(typeof(IPlotBase), "Galrilin.Phoenix.Core.Plotting.Messages", "iplotbase.friendly.name")]
    public interface IPlotBase : IObject, IModifiable, IAuditable, IHelpInfoProvider, IPrintable
    {
        /// <summary>
        /// Captures precomputed text to display as the title above the plot.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Captures precomputed text to display as the caption below the graph.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Gets a list containing the charts that are associated with this plot.
        /// </summary>
        IList<IChartArea> Panels { get; }

        /// <summary>
        /// Rendered charts. Panels lists the chart areas inside them.
        /// </summary>
        ChartCollection Charts { get; }

        /// <summary>
        /// Generates the charts for this plot.
        /// </summary>
        void Render();

        /// <summary>
        /// Disposes of the charts that are associated with this plot
        /// </summary>
        void DisposeCharts();

        /// <summary>
        /// Asynchronous counterpart to DisposeCharts.
        /// </summary>
        void DisposeChartsAsync();

        /// <summary>
        /// Gets the actual size of the plots
        /// </summary>
        /// <returns></returns>
        Size GetPlotSize();

        /// <summary>
        /// Receive the space occupied by the title area between the number of title lines in the plot title
        /// </summary>
        /// <param name="titleAreaWidth">Width of area for the panels</param>
        /// <param name="outerMarginSize">Outer Margin for area for the panels</param>
        /// <returns>Plot title height based on number of TitleLines</returns>
        int GetPlotTitleAreaHeight(int titleAreaWidth, int outerMarginSize);

        /// <summary>
        /// Toggles the visibility of the charts associated with this plot.
        /// </summary>
        /// <param name="visible">If TRUE then charts will be displayed; otherwise they are hidden.</param>
        void ShowCharts(bool visible);

        /// <summary>
        /// Gets or sets whether the plot should always be sized at default dimensions regardless of how large or small they
        /// appear in the Report.  Writing a Dependent Variable* to the report forces this flag to false; resizing a chart
        /// changes this flag to TRUE.  Default sized charts should render with a Title, a Caption (if any), and several
        /// decorations.  When resized, the decorations Title and Caption hop on and hop off depending on the height of the 
        /// chart.  By Svcs Design Documents 'Conditioning Dependent Variable Block Content'
        /// </summary>
        bool ForceDisplaySize { get; set; }

        /// <summary>
        /// Render-state flags. SuspendRender lets callers batch changes before a render, and
        /// Invalidate marks the plot as needing a new render.
        /// </summary>
        bool HasBeenRendered { get; }

        bool SuspendRender { get; set; }

        void Invalidate();

        bool IsInvalidated { get; }

        /// <summary>
        /// Lattice checks run against the current data. The results are returned as a
        /// ValidationResult rather than thrown.
        /// </summary>
        bool ContainsLattice();

        ValidationResult ValidateLatticeUse();

        ValidationResult ValidateValuesRange();

        /// <summary>
        /// Image export. SaveChartImages returns the paths of the written files, and the prefix
        /// overload controls their names.
        /// </summary>
        List<Image> CreateChartImages(ChartImageOptions imageOptions);

        List<string> SaveChartImages(ChartImageOptions imageOptions, string path);

        List<string> SaveChartImages(ChartImageOptions imageOptions, string path, string fileNamePrefix);

        /// <summary>
        /// PreRender and RenderComplete bracket Render().
        /// </summary>
        event EventHandler RenderComplete;
        event EventHandler PreRender;
        event EventHandler<PlotObjectSelectedEventArgs<IPlotBase>> PlotSelected;
        event EventHandler<PlotObjectSelectedEventArgs<IPlotTitleStyle>> TitleSelected;
        event EventHandler OnInvalidate;
        event MouseEventHandler MouseDown;
        event MouseEventHandler MouseUp;
        event EventHandler DoubleClick;
        /// <summary>
        /// Raised through FireLatticeMappingChanged when lattice variables or dimensions are
        /// remapped.
        /// </summary>
        event EventHandler LatticeMappingChanged;
        void FireLatticeMappingChanged();

        /// <summary>
        /// Reset One or all scale title.
        /// </summary>
        void ResetScaleTitle(ScaleType? scaleType);

        void FireTitleSelected();

        /// <summary>
        /// Callback used to create a graph for a given worksheet.
        /// </summary>
        CreateGraphForWorksheetHandler CreateGraphForWorksheet { get; set; }
        /// <summary>
        /// Used to toggle drawing the X=Y line.
        /// </summary>
        bool DrawXYLine { get; set; }
        /// <summary>
        /// Used to show the X=Y line in the legend.
        /// </summary>
        bool ShowXYInLegend { get; set; }
        /// <summary>
        /// Higher this value is more precision we get in Xline
        /// </summary>
        int NumXYLinePoints { get; set; }
        /// <summary>
        /// Style of the X=Y (unity) line drawn when DrawXYLine is set.
        /// </summary>
        IUnityLineStyle UnityLineStyle { get; }
        AntiAliasMode AntiAliasing { get; set; }
        /// <summary>
        /// Paging of lattice output. This selects which page set is shown and how many pages each
        /// set holds, and it feeds TotalPossibleCharts.
        /// </summary>
        int ChartDisplayPageSet { get; set; }
        int ChartDisplayPagesPerSet { get; set; }

        /// <summary>
        /// Returns the totoal possible charts including the charts of other sets.
        /// This is the result of multiplying the number of page sets vs the number of pages per set vs the number of graphs.
        /// </summary>
        int TotalPossibleCharts { get; }

        /// <summary>
        /// Marks that the plot is busy executing.
        /// </summary>
        bool IsExecuting { get; set; }

        /// <summary>
        /// Gets a formatted version of the plot settings.
        /// </summary>
        string GetSettingsText();

        /// <summary>
        /// Recalculates the size of everything related to this plot. 
        /// This is designed to be used when the size of the chart is changed, 
        /// such as when a user changes the plot in the report.
        /// </summary>
        void Scale(Size newSize);

        /// <summary>
        /// Overloads that rescale a single chart, either to a size or by a factor. The factor
        /// overload can optionally override the system-DPI adjustment.
        /// </summary>
        void Scale(Size newSize, IChart chart);

        void Scale(float scale, IChart chart, bool overrideBysystemDpi = false);

        /// <summary>
        /// Exports one page as an image. fromReport marks calls made from a report.
        /// </summary>
        void ExportChartAsImage(int pageNumber, ImageExportParameters parameters, bool fromReport = false);

        /// <summary>
        /// Rebuilds the rich-text axis titles after a title or scale change.
        /// </summary>
        void RedrawAxisRtfTitle();

        /// <summary>
        /// Exports the plot to Xml
        /// </summary>
        /// <param name="tabIndex"></param>
        /// <param name="xmlSchema"></param>
        /// <returns></returns>
        string SaveAsXml(int tabIndex, ChartXmlSchema xmlSchema);

        /// <summary>
        /// Exports the plot to an Xml file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="xmlSchema"></param>
        void SaveAsXml(int tabIndex, string fileName, ChartXmlSchema xmlSchema);

        /// <summary>
        /// Total chart size needed to lay out every chart on the given page.
        /// </summary>
        Size GetAllPageChartSize(int page);
    }
}
