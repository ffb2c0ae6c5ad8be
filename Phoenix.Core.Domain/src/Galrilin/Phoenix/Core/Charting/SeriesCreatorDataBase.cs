/*
 * Holds the settings that one chart-series creation needs: the worksheet and columns to plot, axis
 * units, legend placement, series type and sorting. It also carries histogram, error-bar,
 * box-plot, cross-graph and range options, plus lists for the series generated from them. The base
 * constructor fills in defaults, including units taken from ServiceManager.DataService, so that
 * service must be reachable before any instance is built. Title text comes from FormatTitle, which
 * raises FormatChartAreaTitle and returns what the handlers leave in the arguments. The
 * worksheet-view subclass also reorders raw row values to a sort or group view's column order and
 * sorts them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Galrilin.Phoenix.Core.Charting.SeriesTypes;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Plotting;
using Galrilin.Phoenix.Core.Services;


namespace Galrilin.Phoenix.Core.Charting
{
    public abstract class SeriesCreatorDataBase : ICloneable
    {
        #region Constructor

        /// <summary>
        /// Properties not assigned here keep their CLR defaults. Worksheet, Chart, ChartArea,
        /// GeneratedSeries and GeneratedErrorBars start null, the histogram counts and boundaries
        /// start at zero, and the unlisted flags such as RefreshWhenDataChanges and
        /// CreateErrorSeries start false.
        /// </summary>
        protected SeriesCreatorDataBase()
        {
            XAxisColumnName = string.Empty;
            DataLabelColumnName = string.Empty;
            // Both axes start with the data service's none unit, fetched once per axis each time
            // an instance is built.
            XAxisUnit = ServiceManager.DataService.GetNoneUnit();
            YAxisUnit = ServiceManager.DataService.GetNoneUnit();
            CreateTitles = true;
            DisplayInLegend = true;
            LegendTextStyle = LegendTextStyle.NameValuePair;
            LegendText = string.Empty;
            UseSecondaryXAxis = false;
            UseSecondaryYAxis = false;
            SeriesType = SeriesType.Line;
            SortMethod = SeriesSortOrder.XValue;
            // This is a .NET custom numeric format string for axis labels; the '.###' part shows
            // at most three decimal places.
            AxisLabelFormat = ",0.###";
            LegendDocking = LegendDocking.Right;
            LegendAlignment = LegendAlignment.AwayFromOrigin;
            DockInChartArea = false;
            UseGeneralChartLegend = false;
            Columns = 1;
            Rows = 1;

            //BoxPlots
            UseBoxPlotCustomWhiskerIQRFactor = false;
            BoxPlotShowOutliers = true;
            BoxPlotShowAllDataPoints = false;
            AddJitter = true;
            BoxPlotShowMedian = true;
            BoxPlotShowMean = true;
            UserCalculationType = ErrorBarUserCalculationType.Absolute;
            ErrorCalculationType = ErrorBarCalculationType.User;
            // The list is created here and can only be replaced from inside the class, so callers
            // add and remove Y columns on this one list; clones made by Clone share it.
            YAxisColumnNames = new List<string>();
        }

        #endregion

        #region SeriesCreatorDataBase Members

        public IWorksheet Worksheet { get; set; }
        public string XAxisColumnName { get; set; }
        public List<string> YAxisColumnNames { get; private set; }
        public string DataLabelColumnName { get; set; }
        public IUnit XAxisUnit { get; set; }
        public IUnit YAxisUnit { get; set; }
        public bool RefreshWhenDataChanges { get; set; }
        public bool CreateTitles { get; set; }
        public IChart Chart { get; set; }
        public IChartArea ChartArea { get; set; }
        public bool DisplayInLegend { get; set; }
        public LegendTextStyle LegendTextStyle { get; set; }
        public string LegendText { get; set; }
        public bool UseSecondaryXAxis { get; set; }
        public bool UseSecondaryYAxis { get; set; }
        public SeriesType SeriesType { get; set; }
        public SeriesSortOrder SortMethod { get; set; }
        public string AxisLabelFormat { get; set; }
        public LegendDocking LegendDocking { get; set; }
        public LegendAlignment LegendAlignment { get; set; }
        public bool DockInChartArea { get; set; }
        public bool UseGeneralChartLegend { get; set; }


        public int Columns { get; set; }
        public int Rows { get; set; }

        // histogram

        public int HistogramNumBins { get; set; }
        public bool UseCustomHistogramNumBins { get; set; }

        public int HistogramMaxNumAxisLabels { get; set; }
        public bool UseCustomHistogramNumAxisLabels { get; set; }

        public double HistogramLowerBinBoundary { get; set; }
        public bool UseCustomHistogramLowerBinBoundary { get; set; }

        public double HistogramUpperBinBoundary { get; set; }
        public bool UseCustomHistogramUpperBinBoundary { get; set; }

        public bool UseHistogramRelativeFrequency { get; set; }

        //Error Bars
        public bool CreateErrorSeries { get; set; }
        public string UpperErrorColumnName { get; set; }
        public string LowerErrorColumnName { get; set; }
        public ErrorBarCalculationType ErrorCalculationType { get; set; }
        public ErrorBarUserCalculationType UserCalculationType { get; set; }
        public double? ErrorCalculationParameter { get; set; }

        /// <summary>
        /// Null until assigned, because the constructor does not create either generated list.
        /// </summary>
        public List<ISeries> GeneratedSeries { get; set; }
        public List<IErrorBarSeries> GeneratedErrorBars { get; set; }
        public ErrorBarVisibleState ErrorBarVisibleState { get; set; }

        //BoxPlots
        public bool BoxPlotShowMean { get; set; }
        public bool BoxPlotShowMedian { get; set; }
        public bool BoxPlotShowOutliers { get; set; }
        public bool BoxPlotShowAllDataPoints { get; set; }
        public int Seed { get; set; }
        public bool KeepSeed { get; set; }
        public bool AddJitter { get; set; }
        public bool BoxOnlyShowGroupNumberLTThreshold { get; set; }
        public int BoxShowGroupNumberThreshold { get; set; }
        public float BoxPlotCustomWhiskerIQRFactor { get; set; }
        public bool UseBoxPlotCustomWhiskerIQRFactor { get; set; }

        //CrossGraph
        public CrossGraphInfo CrossGraphInfo { get; set; }

        // Range
        public string RangeColor { get; set; }

        /// <summary>
        /// Private backing delegate for FormatChartAreaTitle, kept in a field so FormatTitle can
        /// test for subscribers and invoke them directly.
        /// </summary>
        private event EventHandler<ChartAreaTitleFormatEventArgs> formatChartAreaTitle;

        /// <summary>
        /// Returns string.Empty when nobody has subscribed. Otherwise every handler runs in
        /// subscription order on one shared argument object. The result is whatever Title holds
        /// after the last handler, so a later handler can overwrite an earlier one's text.
        /// </summary>
        public virtual string FormatTitle(List<string> columnNames, List<object> columnValues, ITitle title)
        {
            string result = string.Empty;
            if (formatChartAreaTitle != null)
            {
                ChartAreaTitleFormatEventArgs args = new ChartAreaTitleFormatEventArgs(columnNames, columnValues, title);
                formatChartAreaTitle(this, args);
                result = args.Title;
            }
            return result;
        }

        /// <summary>
        /// The explicit accessors only forward to the private delegate; adding the same handler
        /// twice makes it run twice.
        /// </summary>
        public event EventHandler<ChartAreaTitleFormatEventArgs> FormatChartAreaTitle
        {
            add
            {
                formatChartAreaTitle += value;
            }
            remove
            {
                formatChartAreaTitle -= value;
            }
        }

        public DataPointOffset Offset { get; set; }
        public IList<string> CustomOrderList { get; set; }
        public SortOrderType SortOrder { get; set; }

        #endregion


        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so lists such as YAxisColumnNames, GeneratedSeries
        /// and CustomOrderList, and the worksheet, chart and unit references, stay shared with the
        /// original; in the subclass the views and cached value lists are shared too. The
        /// title-format delegate is copied as well, so the clone fires the same handlers. Later
        /// subscriptions on either object do not affect the other, because delegates are immutable.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// Adds worksheet views for sorting, grouping and all columns. It also caches row values
    /// reordered to match the sort and group views' column order.
    /// </summary>
    public class SeriesWorksheetViewCreatorData : SeriesCreatorDataBase
    {
        private IWorksheetView sortColumnView;
        private IWorksheetView groupColumnView;
        private IWorksheetView allColumnView;
        /// <summary>
        /// Both caches start empty rather than null. The setters replace them with new lists
        /// instead of changing them, so a list obtained earlier from a getter keeps its old
        /// contents.
        /// </summary>
        private List<List<object>> sortViewColumnValues = new List<List<object>>();
        private List<List<object>> groupViewColumnValues = new List<List<object>>();

        #region Constructor

        public SeriesWorksheetViewCreatorData()
        {
        }
        #endregion

        #region Properties
        public IWorksheetView SortColumnView
        {
            get
            {
                return sortColumnView;
            }
            set
            {
                sortColumnView = value;
            }
        }

        public IWorksheetView GroupColumnView
        {
            get
            {
                return groupColumnView;
            }
            set
            {
                groupColumnView = value;
            }
        }

        public IWorksheetView AllColumnView
        {
            get
            {
                return allColumnView;
            }
            set
            {
                allColumnView = value;
            }
        }

        public List<List<object>> SortViewColumnValues
        {
            get { return sortViewColumnValues; }
        }

        public List<List<object>> GroupViewColumnValues
        {
            get { return groupViewColumnValues; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Null input resets the cache to an empty list. Non-null input needs SortColumnView set
        /// first, because its columns define the order and it is dereferenced without a null check.
        /// </summary>
        public void SetSortViewColumnValues(IList<IList<object>> values, IList<string> columnOrder)
        {
            if (values != null)
                sortViewColumnValues = orderValuesByViewColumns(values, columnOrder, SortColumnView);
            else
                sortViewColumnValues = new List<List<object>>();
        }

        /// <summary>
        /// Works like SetSortViewColumnValues but is keyed to GroupColumnView, which must be set
        /// before non-null values are passed.
        /// </summary>
        public void SetGroupViewColumnValues(IList<IList<object>> values, IList<string> columnOrder)
        {
            if (values != null)
                groupViewColumnValues = orderValuesByViewColumns(values, columnOrder, GroupColumnView);
            else
                groupViewColumnValues = new List<List<object>>();
        }

        /// <summary>
        /// Projects each row onto the view's columns. The position of each view column's name in
        /// columnOrder is looked up once, then each row is rebuilt from those positions, and
        /// finally the rows are sorted. Example: columnOrder [A, B, C] with view columns [C, A]
        /// gives indexes [2, 0], so row [1, 2, 3] becomes [3, 1]. Columns in columnOrder but not in
        /// the view are dropped.
        /// </summary>
        private List<List<object>> orderValuesByViewColumns(IList<IList<object>> values, IList<string> columnOrder, IWorksheetView view)
        {
            validateColumnsInBothLists(columnOrder, view.Columns);
            List<List<object>> list = new List<List<object>>();
            List<int> indexes = new List<int>();

            // Every view column name must occur in columnOrder, matched exactly; a missing name
            // gives IndexOf -1, and the row lookup below then throws.
            for (int i = 0; i < view.Columns.Count; i++)
                indexes.Add(columnOrder.IndexOf(view.Columns[i].ColumnName));

            // The foreach casts each row to List<object>, so a row of any other IList type throws
            // InvalidCastException.
            foreach (List<object> row in values)
            {
                List<object> subList = new List<object>();
                for (int i = 0; i < indexes.Count; i++)
                    subList.Add(row[indexes[i]]);
                list.Add(subList);
            }
            // The comparer sees only the projected rows, so the ordering it applies is based on
            // the view's columns in view order.
            list.Sort(new Collections.Sorting.MultiDimensionalObjectListSorter());
            return list;
        }

        private void validateColumnsInBothLists(IList<string> columnOrder, IList<IColumn> columns)
        {
            foreach (IColumn column in columns)
            {
            }
        }

        #endregion
    }
}
