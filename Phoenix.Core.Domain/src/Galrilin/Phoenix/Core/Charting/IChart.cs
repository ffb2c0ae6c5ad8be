using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Represents methods and properties on a chart, accessing chart areas and events, functions to support saving chart data, and many properties to style the chart.
    /// </summary>
    public interface IChart : IChartData, IChartElement, IStreamableObject, IObject, IModifiable, IDisposable, IAuditable, IHelpInfoProvider
    {
        /// <summary>
        /// Get the collection of chart areas that may be drawn.
        /// </summary>
        IChartAreaCollection ChartAreas { get; }

        /// <summary>
        /// Create and returns a new chart area.
        /// </summary>
        /// <returns>An IChartArea instance</returns>
        IChartArea CreateChartArea();

        /// <summary>
        /// Create a new chart area with the specified name and returns it.
        /// </summary>
        /// <param name="name">A unique name for the new chart area.</param>
        /// <returns>An IChartArea instance.</returns>
        IChartArea CreateChartArea(string name);

        /// <summary>
        /// Create a new unqiue chart area name.
        /// </summary>
        /// <param name="baseName">The name upon which to base the unique chart area name.</param>
        /// <returns>The new chart area name.</returns>
        string GetUniqueChartAreaName(string baseName);

        /// <summary>
        /// Create a new unique series name.
        /// </summary>
        /// <param name="baseName">The name that will be used as a base to create a unique series name.</param>
        /// <returns>The new series name.</returns>
        string GetUniqueSeriesName(string baseName);

        /// <summary>
        /// Get and set the Tag object on this chart. This property allows for additional chart data to be
        /// grouped with the chart.
        /// </summary>
        ChartTag Tag { get; set; }

        /// <summary>
        /// Get the collection of titles to display on the chart.
        /// </summary>
        ITitleCollection Titles { get; }

        /// <summary>
        /// Get or set the display mode of the control used with this chart instance.
        /// </summary>
        ChartDisplayControlType ControlDisplayMode { get; set; }

        /// <summary>
        /// Get the user interface control of this chart when drawn.
        /// </summary>
        Control Control { get; }

        /// <summary>
        /// Determine how to anti-alias drawn elements of the chart.
        /// </summary>
        AntiAliasMode AntiAliasing { get; set; }

        /// <summary>
        /// Determine whether the control used to draw this chart is visible or not.
        /// </summary>
        bool ControlVisible { get; set; }

        /// <summary>
        /// Determine whether to constrain the graphical size of the chart to the value of the Size property. 
        /// </summary>
        bool RestrictControlToSize { get; set; }

        /// <summary>
        /// Signal that the set of dual populations properties is about to be changed.
        /// </summary>
        void BeginInit();

        /// <summary>
        /// Conclude setting multiple dual populations properties at once.
        /// </summary>
        void EndInit();

        /// <summary>
        /// Create and return a new title object compatible with this chart.
        /// </summary>
        /// <returns>The new ITitle instance.</returns>
        ITitle NewTitle();

        /// <summary>
        /// Create and return a new annotation object compatible with this chart.
        /// </summary>
        /// <returns>The new IAnnotation instance.</returns>
        IAnnotation NewAnnotation();

        /// <summary>
        /// Determine a set of values to display on all chart areas, using similar properties.
        /// </summary>
        System.Collections.Generic.List<IChartSort> SortValues { get; set; }

        /// <summary>
        /// Get the collection of drawn annotations on this chart control.
        /// </summary>
        GenericCollection<IAnnotation> Annotations { get; }

        /// <summary>
        /// Save the full settings of this chart as XML Schema.
        /// </summary>
        /// <param name="xmlSchema">The format of the XML Schema to use.</param>
        /// <returns>All chart settings as formatted XML.</returns>
        string SaveAsXml(ChartXmlSchema xmlSchema);

        /// <summary>
        /// Save the full settings of this chart as XML Schema to a file.
        /// </summary>
        /// <param name="fileName">A file path or name.</param>
        /// <param name="xmlSchema">The XML Schema format to use.</param>
        void SaveAsXml(string fileName, ChartXmlSchema xmlSchema);

        /// <summary>
        /// Save the full settings of this chart as XML Schema to a Stream.
        /// </summary>
        /// <param name="stream">A .NET Framework Stream.</param>
        /// <param name="xmlSchema">The XML Schema format to use.</param>
        void SaveAsXml(Stream stream, ChartXmlSchema xmlSchema);

        /// <summary>
        /// Update the internal graph coordinates and chart drawing data. This method will be called after
        /// the data source values have changed.
        /// </summary>
        void RefreshData();

        /// <summary>
        /// Get access to the drawn chart area that has input focus.
        /// </summary>
        IChartArea SelectedChartArea { get; set; }

        /// <summary>
        /// Specify whether to allow one or more chart areas to be selected on the chart.
        /// </summary>
        bool AllowChartAreaSelection { get;  set;}


        /// <summary>
        /// Specifies whether to allow raw data to be displayed on a double-click mouse event.
        /// </summary>
        bool ShowDataOnDoubleClick { get; set; }

        /// <summary>
        /// Changes the currently selected object on the chart control by manually specifying the chart element and firing the underlying mouse down and mouse hit test routines.
        /// </summary>
        /// <remarks>Setting hasFocus to False enables to control to set a new selected object, but prevents focus from being transferred to the control (no drawings will appear).</remarks>
        /// <param name="chartElement">The chart element to select.</param>
        void SetSelectedChartElement(object chartElement);

        /// <summary>
        /// Changes the currently selected object on the chart control by manually specifying the chart element and firing the underlying mouse down and mouse hit test routines. 
        /// </summary>
        /// <remarks>
        /// Setting the causeEvents to False enables the control to set a new selected object,
        /// but prevents focus from being transferred to the control (no drawings will appear).
        /// </remarks>
        /// <param name="chartElement">The chart element to select.</param>
        /// <param name="causeEvents">If True, raise the events for element selection; otherwise, don't raise the events for element selection.</param>
        void SetSelectedChartElement(object chartElement, bool causeEvents);
        #region drawing

        /// <summary>
        /// Create a .NET Framework Image instance representing the chart as an image.
        /// </summary>
        /// <param name="imageOptions">The format of the image to use.</param>
        /// <returns>A .NET Framework Image instance.</returns>
        Image CreateImageOfChart(ChartImageOptions imageOptions);

        /// <summary>
        /// Save an image of the chart to a file.
        /// </summary>
        /// <param name="imageOptions">The type of image to save.</param>
        /// <param name="fileName">The file path or name to save the image to.</param>
        void SaveImageOfChart(ChartImageOptions imageOptions, string fileName);

        /// <summary>
        /// Save an image of the chart to a stream.
        /// </summary>
        /// <param name="imageOptions">The type of image to save.</param>
        /// <param name="stream">A .NET Framework stream to save the image to.</param>
        void SaveImageOfChart(ChartImageOptions imageOptions, Stream stream);

        /// <summary>
        /// Force the chart to redraw itself. Calling this method will cause the chart to reflow. It is more efficient to call this method once after setting a number of properties that require a reflow than to individually set those properties.
        /// </summary>
        void Invalidate();
        #endregion

        /// <summary>
        /// Arrange the size and position of the drawing of all chart areas so they accurately line up for stacking visual analysis.
        /// </summary>
        void AlignSeriesByChartArea();

        /// <summary>
        /// Attempts to draw text and formatting specified in a TextCustomLabel label instance. 
        /// </summary>
        void SetupCustomLabelsByChartArea();

        /// <summary>
        /// Specify whether to draw the X axis of a Cartesian graph as the Y axis
        /// and vice versa. This can also create a Cartesian chart that has its Y axis inverted.
        /// 
        /// This property does not make any effect on polar graphs.
        /// </summary>
        bool AxesTransposed { get; set; }

        /// <summary>
        /// Clears any named object that has been configured on the chart instance.
        /// </summary>
        void ClearNamedImages();

        /// <summary>
        /// Configure an object to be displayed by name on the chart. To support rendering a label with RTF formatting.
        /// </summary>
        /// <param name="name">A name for the drawn object.</param>
        /// <param name="rtfLabel">Additional label formatting with RTF special properties.</param>
        void AddNamedImage(string name, RtfCustomLabel rtfLabel);

        /// <summary>
        /// Specify whether to use this chart as a legend.
        /// </summary>
        bool IsUsedAsLegend { get; set; }

        /// <summary>
        /// Specify whether to make the chart available as a lattice graph.
        /// </summary>
        bool IsLatticeChart { get; set; }

        /// <summary>
        /// Determine the margin of the chart, indicating the number of pixels around
        /// the boundary of the chart which are reserved from being drawn on.
        /// </summary>
        Padding Margin { get; set; }

        /// <summary>
        /// Gets or sets the height of the region reserved for the chart's titles.
        /// </summary>
        /// <value>The height of the region reserved for titles, or 0 for automatic/unspecified.</value>
        int TitleAreaHeight { get; set; }

        /// <summary>
        /// An event that is raised when an axis of this chart component is selected.
        /// </summary>
        event AxisSelectedEventHandler AxisSelected;

        /// <summary>
        /// Occurs when an axis of this chart component is double-clicked.
        /// </summary>
        event EventHandler<AxisDoubleClickedEventArgs> AxisDoubleClicked;

        /// <summary>
        /// An event that is raised when a axis label is selected.
        /// </summary>
        event AxisSelectedEventHandler AxisLabelsSelected;

        /// <summary>
        /// The event that is raised when an axis'es grid is selected.
        /// </summary>
        event AxisGridSelectedEventHandler AxisGridSelected;

        /// <summary>
        /// The event that is raised when an axis'es tick mark is selected.
        /// </summary>
        event AxisTickMarkSelectedEventHandler AxisTickMarkSelected;

        /// <summary>
        /// An event that is raised when the Chart Area is selected.
        /// </summary>
        event ChartAreaSelectedEventHandler ChartAreaSelected;

        /// <summary>
        /// An event that is raised when a user selects a series on the chart.
        /// </summary>
        event SeriesSelectedEventHandler SeriesSelected;

        /// <summary>
        /// An event that is raised when the user selects the labels of a series.
        /// </summary>
        event SeriesSelectedEventHandler SeriesLabelsSelected;

        /// <summary>
        /// An event that is raised when the user selects a chart area legend.
        /// </summary>
        event ChartAreaLegendSelectedEventHandler ChartAreaLegendSelected;

        /// <summary>
        /// An event that is raised when the user selects a chart area title.
        /// </summary>
        event ChartAreaTitleSelectedEventHandler ChartAreaTitleSelected;

        /// <summary>
        /// An event that is raised when the user selects a data point on a chart area.
        /// </summary>
        event DataPointClickedEventHandler DataPointClicked;

        /// <summary>
        /// An event that is raised when the user selects a data point on a chart area.
        /// </summary>
        event DataPointClickedEventHandler DataPointDoubleClicked;

        /// <summary>
        /// An event that is raised when a series is added to the collection.
        /// </summary>
        event SeriesAddedEventHandler SeriesAdded;

        /// <summary>
        /// An event that is raised when a series is removed from the collection.
        /// </summary>
        event SeriesRemovedEventHandler SeriesRemoved;

        /// <summary>
        /// An event that is raised when the collection of series is cleared.
        /// </summary>
        event SeriesClearedEventHandler SeriesCleared;

        /// <summary>
        /// Occurs when the size of the chart is changed.
        /// </summary>
        event EventHandler ChartSizeChanged;

        /// <summary>
        /// An event that is raised when an on-chart title of this chart component has changed.
        /// </summary>
        event EventHandler TitleChanged;

        /// <summary>
        /// The event that fires every time the mouse cursor is moved when it is over a chart element.
        /// </summary>
        event MouseEventHandler MouseDown;

        /// <summary>
        /// The event that fires on a mouse up chart element.
        /// </summary>
        event MouseEventHandler MouseUp;

        /// <summary>
        /// Set a delegate to instruct an annotation on a specified X,Y location.
        /// </summary>
        ObjectDraggedOnChartHandler ObjectDraggedHandler { get; set; }
        /// <summary>
        /// Raised when the chart control is double-clicked.
        /// </summary>
        event EventHandler DoubleClick;

        /// <summary>
        /// The event that fires after the paint method on the underlying chart finishes drawing.
        /// </summary>
        event EventHandler ChartPaintCompleted;
        /// <summary>
        /// Sets the chart size and the display mode together, so the size is interpreted under the
        /// new mode.
        /// </summary>
        void SetSize(Size size, ChartDisplayControlType displayControlType);
    }
}
