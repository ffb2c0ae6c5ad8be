/*
 * Collects plotting support types. These are configuration field-name constants with a histogram
 * remapping, event-argument carriers for plot, graph and definition changes, two attributes, LOESS
 * fitting options that raise change notifications, a context holder, and GraphCreatorData, which
 * builds lattice chart-area titles. GraphCreatorData hooks its own handler to the inherited
 * FormatChartAreaTitle event in its constructor. The handler orders the lattice columns, writes
 * names and/or values according to the title style, and may append a second line read from a
 * separate worksheet. LoessOptions takes each notification name from the name of the setter that
 * is running.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Names of plot configuration properties; histograms have their own panel size and X tick
	/// format entries, which AdjustFieldNameWithPlot chooses.
	/// </summary>
	public static class DefaultPlotConfigurationPropertyFieldNames
	{
		public const string DefaultFontFamily = "DefaultFontFamily";
		public const string DefaultFontSize = "DefaultFontSize";

		public const string PlotTitleFont = "PlotTitleFont";
		public const string PlotTitleFontFamily = "PlotTitleFontFamily";
		public const string PlotTitleFontSize = "PlotTitleFontSize";

		public const string LatticeTitleFont = "LatticeTitleFont";
		public const string LatticeTitleFontFamily = "LatticeTitleFontFamily";
		public const string LatticeTitleFontSize = "LatticeTitleFontSize";
		public const string LatticeTitleDockOffset = "LatticeTitleDockOffset";

		public const string AxisLabelFont = "AxisLabelFont";
		public const string AxisLabelFontFamily = "AxisLabelFontFamily";
		public const string AxisLabelFontSize = "AxisLabelFontSize";

		public const string TickLabelFont = "TickLabelFont";
		public const string TickLabelFontFamily = "TickLabelFontFamily";
		public const string TickLabelFontSize = "TickLabelFontSize";
		public const string TickLabelFormat = "TickLabelFormat";
		public const string HistogramXTickLabelFormat = "HistogramXTickLabelFormat";

		public const string LegendFont = "LegendFont";
		public const string LegendFontFamily = "LegendFontFamily";
		public const string LegendFontSize = "LegendFontSize";

		public const string ReferenceLineTitleFont = "ReferenceLineTitleFont";
		public const string ReferenceLineTitleFontFamily = "ReferenceLineTitleFontFamily";
		public const string ReferenceLineTitleFontSize = "ReferenceLineTitleFontSize";

		public const string AnnotationFont = "AnnotationFont";
		public const string AnnotationFontFamily = "AnnotationFontFamily";
		public const string AnnotationFontSize = "AnnotationFontSize";
		public const string PanelHeight = "PanelHeight";
		public const string PanelWidth = "PanelWidth";
		public const string PlotDecorationAreaSize = "PlotDecorationAreaSize";
		public const string PlotChartSpacing = "PlotChartSpacing";
		public const string PlotTitleAreaSize = "PlotTitleAreaSize";
		public const string PlotLegendAreaSize = "PlotLegendAreaSize";
		public const string ScatterPlotChartOffSetSpacing = "ScatterPlotChartOffSetSpacing";
		public const string ScatterPlotDecorationAreaSize = "ScatterPlotDecorationAreaSize";
		public const string ScatterPlotChartSpacing = "ScatterPlotChartSpacing";
		public const string PlotLegendTextWrap = "PlotLegendTextWrap";
		public const string PlotCaptionAreaSize = "PlotCaptionAreaSize";
		public const string OuterMarginSize = "OuterMarginSize";
		public const string ResolutionDPI = "ResolutionDPI";
		public const string HistogramPanelHeight = "HistogramPanelHeight";
		public const string HistogramPanelWidth = "HistogramPanelWidth";

		/// <summary>
		/// Rewrites configurationPropertyName to its histogram counterpart when the plot's first
		/// graph is a histogram, and returns true if it did; only the first graph is checked. For
		/// example, PanelWidth becomes HistogramPanelWidth, but TickLabelFormat changes only when
		/// target is an X or X2 scale style, so other scales keep the shared format.
		/// </summary>
		public static bool AdjustFieldNameWithPlot(object target, PropertyInfo targetProperty, ref string configurationPropertyName, IPlot plot)
		{
			var changed = false;
			var graph = plot.Graphs.FirstOrDefault();
			if (graph != null && graph.Definition.GraphType == GraphType.Histogram)
			{
				if (configurationPropertyName == PanelHeight)
				{
					configurationPropertyName = HistogramPanelHeight;
					changed = true;
				}
				else if (configurationPropertyName == PanelWidth)
				{
					configurationPropertyName = HistogramPanelWidth;
					changed = true;
				}
				else if (configurationPropertyName == TickLabelFormat)
				{
					var scaleStyle = target as IPlotScaleStyle;
					if (scaleStyle != null)
					{
						if (scaleStyle.ScaleType == ScaleType.X || scaleStyle.ScaleType == ScaleType.X2)
						{
							configurationPropertyName = HistogramXTickLabelFormat;
							changed = true;
						}
					}
				}
			}
			return changed;
		}
	}

	public class PlotEventArgs<TPlotObject> : EventArgs
	{
		public IPlot Plot { get; set; }
		public TPlotObject PlotObject { get; set; }

		public PlotEventArgs(IPlot plot, TPlotObject plotObject)
		{
			Plot = plot;
			PlotObject = plotObject;
		}
	}

	[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
	public class CascadingStylePropertyAttribute : Attribute
	{
		private object defaultValue;

		public object DefaultValue
		{
			get { return defaultValue; }
			set
			{
				if (!Equals(defaultValue, value))
				{
					defaultValue = value;
				}
			}
		}

		public CascadingStylePropertyAttribute()
		{
		}

		public CascadingStylePropertyAttribute(object defaultValue)
		{
			this.defaultValue = defaultValue;
		}
	}

	[Serializable]
	public class LoessOptions : SerializableObject, INotifyPropertyChanged
	{
		/// <summary>
		/// Defaults are 200 fitted points, 50 percent smoothing, local regression degree 1,
		/// auto-fit on and absolute regressions off.
		/// </summary>
		private bool createAbsRegressions;
		private int fittedPoints = 200;
		private double smoothingPercent = 50.0;
		private int degOfLocalRegression = 1;
        private bool autoFit = true;

        public LoessOptions()
        {
        }

        protected LoessOptions(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }

        public int FittedPoints
        {
	        get { return fittedPoints; }
            set
            {
                if (fittedPoints != value)
                {
					fittedPoints = value;
					// GetCurrentMethod returns the setter, named set_FittedPoints, which
					// GetPropertyName trims to FittedPoints; each setter notifies only when the
					// value actually changes.
					NotifyPropertyChanged(MethodInfo.GetCurrentMethod());
                }
            }
        }

        public double SmoothingPercent
        {
	        get { return smoothingPercent; }
            set
            {
                if (smoothingPercent != value)
                {
	                smoothingPercent = value;
	                NotifyPropertyChanged(MethodInfo.GetCurrentMethod());
                }
            }
        }

        public int DegOfLocalRegression
        {
	        get { return degOfLocalRegression; }
            set
            {
                if (degOfLocalRegression != value)
                {
                    degOfLocalRegression = value;
					NotifyPropertyChanged(MethodInfo.GetCurrentMethod());
                }
            }
        }

        protected string GetPropertyName(MethodBase method)
        {
            // Drops everything up to and including the first underscore, so set_autoFitLoess gives
            // autoFitLoess; with no underscore IndexOf returns -1 and the whole name is kept.
            return method.Name.Substring(method.Name.IndexOf("_") + 1);
        }

        /// <summary>
        /// Whether to create separate linear regressions for each of the absolute values of the linear regression residuals.
        /// </summary>
        public bool CreateAbsRegressions
        {
	        get { return createAbsRegressions; }
            set
            {
                if (createAbsRegressions != value)
                {
	                createAbsRegressions = value;
		            NotifyPropertyChanged(MethodInfo.GetCurrentMethod());
                }
            }
        }

        public bool autoFitLoess
        {
            get { return autoFit; }
            set
            {
                if (autoFit != value)
                {
                    autoFit = value;
                    // The event carries the property name autoFitLoess, not the name of the
                    // autoFit field.
                    NotifyPropertyChanged(MethodInfo.GetCurrentMethod());
                }
            }
        }

        private bool isAbs;
        /// <summary>
        /// Unlike the other properties, IsAbs raises no change notification.
        /// </summary>
        public bool IsAbs
        {
            get { return isAbs; }
            set { isAbs = value; }
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Handlers are not serialized, so a deserialized instance starts with no subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void NotifyPropertyChanged(MethodBase method)
        {
            NotifyPropertyChanged(GetPropertyName(method));
        }


        #endregion
    }

    public class PlotObjectSelectedEventArgs<T> : EventArgs where T : class
    {
	    private readonly T plotObject;

        public PlotObjectSelectedEventArgs(T plotObject)
        {
	        this.plotObject = plotObject;
        }

        public T PlotObject
        {
			get { return plotObject; }
        }
    }

	public class GraphDefinitionAddedEventArgs : EventArgs
	{
		private readonly IPlotDefinition plotDefinition;
		private readonly IGraphDefinition graphDefinition;

		public GraphDefinitionAddedEventArgs(IPlotDefinition plotDefinition, IGraphDefinition graphDefinition)
		{
			this.plotDefinition = plotDefinition;
			this.graphDefinition = graphDefinition;
		}

		public IPlotDefinition PlotDefinition
		{
			get { return plotDefinition; }
		}

		public IGraphDefinition GraphDefinition
		{
			get { return graphDefinition; }
		}
	}

	public class GraphDefinitionRemovedEventArgs : EventArgs
	{
		private readonly IPlotDefinition plotDefinition;
		private readonly IGraphDefinition graphDefinition;
		private readonly int index;

		public GraphDefinitionRemovedEventArgs(IPlotDefinition plotDefinition, IGraphDefinition graphDefinition, int index)
		{
			this.plotDefinition = plotDefinition;
			this.graphDefinition = graphDefinition;
			this.index = index;
		}

		public IPlotDefinition PlotDefinition
		{
			get { return plotDefinition; }
		}

		public IGraphDefinition GraphDefinition
		{
			get { return graphDefinition; }
		}

		public int Index
		{
			get { return index; }
		}
	}

	public class GraphEventArgs<T, U> : EventArgs where T : class where U : class
	{
		private readonly T plot;
		private readonly U graph;

		public GraphEventArgs(T plot, U graph)
		{
			this.plot = plot;
			this.graph = graph;
		}

		public T Plot
		{
			get { return plot; }
		}       

		public U Graph
		{
			get { return graph; }
		}
	}

	/// <summary>
	/// LatticeTitleStyle picks what each chart-area title shows, ColumnTitleOrder may reorder the
	/// lattice columns, and LatticeTitleWorksheet with LatticeTitleColumn supply an optional second
	/// title line.
	/// </summary>
	public class GraphCreatorData : SeriesWorksheetViewCreatorData
	{
		private IWorksheet latticeTitleWorksheet;
		private string latticeTitleColumn;
		/// <summary>
		/// With the default None the switch in formatChartAreaTitle appends nothing, so a title can
		/// hold only the optional second line.
		/// </summary>
		private LatticeTitleStyle latticeTitleStyle = LatticeTitleStyle.None;
		private List<string> columnTitleOrder = new List<string>();

		public GraphCreatorData()
		{
			// Subscribing in the constructor means every instance formats its own chart-area
			// titles through the inherited event.
			FormatChartAreaTitle += formatChartAreaTitle;
		}

		public LatticeTitleStyle LatticeTitleStyle
		{
			get { return latticeTitleStyle; }
			set { latticeTitleStyle = value; }
		}

		public List<string> ColumnTitleOrder
		{
			get { return columnTitleOrder; }
			// Null is replaced by an empty list, so formatChartAreaTitle can read Count without a
			// null check.
			set { columnTitleOrder = value ?? new List<string>(); }
		}


		/// <summary>
		/// Builds e.Title from the lattice column names and values that the event supplies. For
		/// names Site and Dose with values A and 10: VariableName gives "Site, Dose", VariableValue
		/// gives "A, 10" and VariableNameValue gives "Site=A, Dose=10". Any text from
		/// setAdditionalLatticeTitle follows on a new line.
		/// </summary>
		private void formatChartAreaTitle(object sender, ChartAreaTitleFormatEventArgs e)
		{
			var title = new System.Text.StringBuilder();

			var sortedNames = new List<string>(e.ColumnNames);
			// columnIndexer keeps the event's original order, so each name maps back to its value
			// by position wherever sortedNames places it.
			var columnIndexer = new List<string>(e.ColumnNames);
			var columnValues = new List<object>(e.ColumnValues);

			// apply the specified lattice order
			if (columnTitleOrder.Count == e.ColumnNames.Length && sortedNames.TrueForAll(delegate(string column)
				{
					// Find returns the matching entry itself, so an empty entry in the order never
					// counts as found.
					return (!string.IsNullOrEmpty(this.columnTitleOrder.Find(delegate(string column2)
						{ 
							return column2.Equals(column, StringComparison.CurrentCultureIgnoreCase);
						})));}))
			{
				// Reached only when the custom order has as many entries as the event has columns
				// and every event column appears in it, ignoring case; the field's own list then
				// becomes the iteration order.
				sortedNames = columnTitleOrder;
			}

			//apply the column order specified in the worksheet
			for (int i = 0; i < sortedNames.Count && i < e.ColumnValues.Length; i++)
			{
				string column = sortedNames[i];
				int columnIndex = columnIndexer.FindIndex(delegate(string column2) { return column2.Equals(column, StringComparison.CurrentCultureIgnoreCase); });
				object value = e.ColumnValues[columnIndex];

				switch (this.latticeTitleStyle)
				{
					case LatticeTitleStyle.VariableName:
						appendComma(title, i);
						title.Append(column);
						break;
					case LatticeTitleStyle.VariableValue:
						// A blank value adds neither text nor a separator.
						string s = value.ToString().Trim();
						if (s.Length > 0)
						{
							appendComma(title, i);
							title.Append(s);
						}
						break;
					case LatticeTitleStyle.VariableNameValue:
						appendComma(title, i);
						title.Append(column);
						title.Append("=");
						title.Append(value.ToString().Trim());
						break;
				}
			}

			// Passes the names in display order, with their values looked up the same way as in
			// the loop above, so the second line describes this same slice.
			setAdditionalLatticeTitle(title, sortedNames, sortedNames.ConvertAll(name => columnValues[columnIndexer.FindIndex(column2 => column2.Equals(name, StringComparison.CurrentCultureIgnoreCase))]));

			e.Title = title.ToString();
		}

		private static void appendComma(System.Text.StringBuilder title, int index)
		{
			// A separator needs both an earlier position and existing text, so a blank first value
			// in VariableValue mode leaves no leading comma.
			if (index > 0 && title.Length > 0)
			{
				title.Append(", ");
			}
		}

		/// <summary>
		/// Appends a second title line taken from LatticeTitleWorksheet. It finds the rows whose
		/// lattice columns hold this chart's values and reads LatticeTitleColumn from the first of
		/// those rows. Nothing is added unless the worksheet, the column name, that column and
		/// every lattice column exist, a matching slice is found, and the value is not DBNull.
		/// Example: a slice Region=East whose first row has Caption "Eastern sites" produces
		/// "Region=East", a line break, then "Eastern sites".
		/// </summary>
		private void setAdditionalLatticeTitle(System.Text.StringBuilder title, List<string> columnNames, List<object> columnValues)
		{
			if (latticeTitleWorksheet != null && !string.IsNullOrEmpty(latticeTitleColumn))
			{
				IColumn column = latticeTitleWorksheet.GetColumn(latticeTitleColumn);
				if (column != null && containsAllColumns(columnNames))
				{
					List<string> sortedColumnNames = new List<string>(columnNames);
					IWorksheet worksheetToUse = latticeTitleWorksheet;
					var rowsToUse = latticeTitleWorksheet.Rows;
					// With no lattice columns, the first row of the whole worksheet supplies the
					// value; otherwise the rows must come from a matching slice.
					if (sortedColumnNames.Count > 0)
					{
						worksheetToUse = null;
						rowsToUse = null;
						IWorksheetView worksheetView;
						if (latticeTitleWorksheet.WorksheetViewExists(sortedColumnNames))
						{
							worksheetView = latticeTitleWorksheet.GetWorksheetView(sortedColumnNames);
						}
						else
						{
							// Creating the view adds it to the worksheet under a new GUID name,
							// where a later WorksheetViewExists check for the same columns can
							// find it.
							worksheetView = latticeTitleWorksheet.CreateAndAddWorksheetView(Guid.NewGuid().ToString(), sortedColumnNames);
						}

						IList<IList<object>> uniqueValueCombinations = worksheetView == null ? new List<IList<object>>() : worksheetView.GetSortedUniqueValueCombinations();
						foreach (IList<object> uniqueValueCombination in uniqueValueCombinations)
						{
							IList<IRow> rowsInView = worksheetView.GetRows(uniqueValueCombination);
							bool sliceMatches = true;
							// Values in a combination are read by the position of the view's
							// column, and only view columns that are also lattice columns are
							// compared; a combination matches when all of those values agree.
							for (int j = 0, length = worksheetView.Columns.Count; j < length; j++)
							{
								int index = columnNames.IndexOf(worksheetView.Columns[j].ColumnName);
								if (index != -1)
								{
									// Strings are compared ignoring case and doubles by value. Any
									// other type is compared with object.Equals, so equal boxed
									// values match.
									if (columnValues[index] is string)
									{
										if ((columnValues[index] as string).Equals(uniqueValueCombination[j] as string, StringComparison.CurrentCultureIgnoreCase))
										{
											continue;
										}
									    sliceMatches = false;
									    break;
									}
								    else if (columnValues[index] is double )
								    {
                                        if (object.Equals(columnValues[index], uniqueValueCombination[j]))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            sliceMatches = false;
                                            break;
                                        }
                                    }
                                    else if (!object.Equals(columnValues[index], uniqueValueCombination[j]))
									{
										sliceMatches = false;
										break;
									}
								}
							}
							if (sliceMatches)
							{
								worksheetToUse = latticeTitleWorksheet;
								rowsToUse = rowsInView;
								break;
							}
						}
					}
					// worksheetToUse is null when no combination matched, and the short-circuit
					// then keeps the null rowsToUse from being read.
					if (worksheetToUse != null && rowsToUse.Count > 0)
					{
						column = worksheetToUse.GetColumn(latticeTitleColumn);
						if (column != null)
						{
							object columnVal = worksheetToUse[column, rowsToUse[0]];
							if (!Convert.IsDBNull(columnVal))
							{
								title.AppendLine();
								title.Append(columnVal);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks if all columns exist in the worksheet, and that none of them have null or empty names.
		/// </summary>
		private bool containsAllColumns(List<string> columnNames)
		{
			bool ret = true;
			for (int i = 0, length = columnNames.Count; i < length && ret; i++)
			{
				if (string.IsNullOrEmpty(columnNames[i]))
				{
					ret = false;
					break;
				}
				if (latticeTitleWorksheet.GetColumn(columnNames[i]) == null)
				{
					ret = false;
				}
			}
			return ret;
		}

		public string LatticeTitleColumn
		{
			get { return latticeTitleColumn; }
			set { latticeTitleColumn = value; }
		}

		public IWorksheet LatticeTitleWorksheet
		{
			get { return latticeTitleWorksheet; }
			set { latticeTitleWorksheet = value; }
		}

	}
	public class GraphRemovedEventArgs<T, U> : EventArgs where T : class where U : class
	{
		private readonly T plot;
		private readonly U graph;
		private readonly int index;

		public GraphRemovedEventArgs(T plot, U graph, int index)
		{
			this.plot = plot;
			this.graph = graph;
			this.index = index;
		}

		public T Plot
		{
			get { return plot; }
		}

		public U Graph
		{
			get { return graph; }
		}

		public int Index
		{
			get { return index; }
		}
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class PlotDefinitionSupportAttribute : Attribute
	{
		private bool supportsPlots = true;

		public PlotDefinitionSupportAttribute(bool supportsPlots)
		{
			this.supportsPlots = supportsPlots;
		}

		public bool SupportsPlots
		{
			get { return supportsPlots; }
			set
			{
				if (value != supportsPlots)
				{
					supportsPlots = value;
				}
			}
		}
	}

	[Serializable]
	public class VariableContextInformation
	{
		private bool isContextGuid;
		private string variableContext = string.Empty;

		public VariableContextInformation()
		{
		}

		public string VariableContext
		{
			get { return variableContext; }
			set { variableContext = value; }
		}

		public bool IsContextGuid
		{
			get { return isContextGuid; }
			set { isContextGuid = value; }
		}
	}

}
