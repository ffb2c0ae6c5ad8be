/*
 * Computes a baseline value for each series of rows in a worksheet, either for the whole sheet or
 * for each group of sort columns. The baseline is the source value at a fixed starting time or at
 * the earliest time, and subclasses read it through CurrentBaselineValue. PrepareForTransformation
 * reorders the rows by group columns and then by time, records the group column indexes, and picks
 * one per-row handler into transformationEvent. It also prebuilds per-group caches. After that,
 * every PrepareTransformationForRow call runs that handler, which updates the shared baseline and
 * group state. In date/time mode, a temporary DateTime copy of the time column is added; it is
 * removed in TransformationComplete. An elapsed-time column can optionally be written as well.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Collections.Sorting;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Data.Exceptions;
using Galrilin.Phoenix.Core.Units;
using Microsoft.Practices.ServiceLocation;
using System.IO;
using System.Globalization;

namespace Galrilin.Phoenix.Core.Data.Transformation
{
    [Serializable]
    public abstract class BaselineTransformationBase : ColumnParameterTransformationBase, IBaselineTransformation
    {
        /// <summary>
        /// Holds the worksheet's Sort as read after reordering, and TransformationComplete writes
        /// it back.
        /// </summary>
        [NonSerialized] private string oldWorksheetSort = "";
        [NonSerialized] private const string baseLineValueColumnName = "phoenix_BaseLineValue";
        /// <summary>
        /// PositiveInfinity means no baseline has been computed yet, so the no-group handlers
        /// compute it only once per run. NaN means no baseline was found for the current group, and
        /// GetTransformationRestriction then restricts the row.
        /// </summary>
        [NonSerialized] private double currentBaselineValue = double.PositiveInfinity;
        /// <summary>
        /// DateTime.MaxValue means there is no reference time yet; the elapsed-time loop throws if
        /// it is still MaxValue when a row needs it.
        /// </summary>
        [NonSerialized] private DateTime globalCurrentTimeValue = DateTime.MaxValue;
        /// <summary>
        /// True when the source or time column holds text, so getObjectValue parses cells instead
        /// of casting them.
        /// </summary>
        [NonSerialized] private bool parseSourceData;
        [NonSerialized] private bool parseTimeData;
        [NonSerialized] private IWorksheet currentTransformedWorksheet;
        [NonSerialized] private IColumn sourceColumn;
        /// <summary>
        /// Set by setTransformationEvent and invoked for each row by PrepareTransformationForRow.
        /// </summary>
        [NonSerialized] private PrepareTransformationForRowDelegate transformationEvent;
        /// <summary>
        /// Column numbers of the group columns, in selection order, used to read group values and
        /// build group keys.
        /// </summary>
        [NonSerialized] private int[] sortColumnIndexes;
        /// <summary>
        /// The group values of the last recorded group start; null means the next row checked
        /// always counts as a new group.
        /// </summary>
        [NonSerialized] private object[] lastGroupValues;
        /// <summary>
        /// The earliest converted time per group key; it is built only in date/time mode.
        /// </summary>
        [NonSerialized] private Dictionary<string, DateTime> minimumTimePerGroup;
        /// <summary>
        /// The first usable baseline per group key; it is built only for MinimumPerGroup when group
        /// columns exist, and is null otherwise.
        /// </summary>
        [NonSerialized] private Dictionary<string, BaselineSeed> baselineSeedMap;
        /// <summary>
        /// The temporary DateTime copy of the time column, which exists between preparation and
        /// TransformationComplete.
        /// </summary>
        [NonSerialized] private IColumn newTimeColumnTemp;
        private BaselineStartingPoint baselineStartingPoint;
        /// <summary>
        /// Kept as an object; the handlers compare times against it by parsing its ToString() as a
        /// double or as a DateTime.
        /// </summary>
        private object fixedStartingValue = 0.0;
        /// <summary>
        /// Names of the group columns; their order sets both the sort priority and the group key
        /// layout.
        /// </summary>
        private GenericCollection<string> sortVariableSelections;
        private TreatTimeValuesAs treatTimeValuesAs;
        private IUnit transformedTimeColumnUnit;
        private bool createTransformedTimeColumn;

        /// <summary>
        /// Defaults are a fixed starting point, numeric time and no groups; DoReset restores the
        /// same values.
        /// </summary>
        public BaselineTransformationBase()
        {
            baselineStartingPoint = BaselineStartingPoint.FixedPoint;
            treatTimeValuesAs = TreatTimeValuesAs.NumericFormat;
            sortVariableSelections = new GenericCollection<string>();
        }

#pragma warning disable SYSLIB0051 // Serialization is obsolete


        /// <summary>
        /// Deserialization constructor; only the fixed starting value is read here, and it stays
        /// 0.0 when the entry is absent or reading it throws.
        /// </summary>
        protected BaselineTransformationBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // The entries are scanned by name first because SerializationInfo.GetValue throws
                // when a name is missing.
                var infoEnum = info.GetEnumerator();
                while (infoEnum.MoveNext())
                {
                    if (infoEnum.Name == ("BaselineTransformationBase+fixedStartingPointValue"))
                    {
                        fixedStartingValue = info.GetValue("BaselineTransformationBase+fixedStartingPointValue", typeof (double));
                        break;
                    }
                }
            }
            catch
            {
                //ignore; means absent in info
            }
        }

#pragma warning restore SYSLIB0051 // Serialization is obsolete

        /// <summary>
        /// Modified is true when either the base flag or the sort list reports a change. Setting it
        /// to true touches only the base, while setting it to false clears both.
        /// </summary>
        public override bool Modified
        {
            get
            {
                return base.Modified || sortVariableSelections.Modified;
            }
            set
            {
                base.Modified = value;
                if (!value)
                    sortVariableSelections.Modified = value;
            }
        }

        /// <summary>
        /// Two instances are equal when the base is equal and the fixed value, the starting point,
        /// the time format and the group list all match. The group lists are compared in order,
        /// ignoring case and surrounding spaces.
        /// </summary>
        public override bool Equals(object obj)
        {

            return base.Equals(obj)
                   && obj is IBaselineTransformation
                   && ((IBaselineTransformation)obj).FixedStartingPointValue.Equals(fixedStartingValue)
                   && ((IBaselineTransformation)obj).BaselineStartingPoint.Equals(baselineStartingPoint)
                   && ((IBaselineTransformation)obj).TreatTimeValuesAs.Equals(treatTimeValuesAs)
                   && compareSortLists(((IBaselineTransformation)obj).SortVariableSelections, sortVariableSelections);
        }

        /// <summary>
        /// Uses only the base hash; this stays consistent with Equals because equal instances must
        /// already be equal at the base level.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected double CurrentBaselineValue { get { return currentBaselineValue; } }

		/// <summary>
		/// Restores the constructor defaults and drops the per-run caches before the base reset.
		/// </summary>
		protected override void DoReset()
		{
			fixedStartingValue = 0.0;
			baselineStartingPoint = BaselineStartingPoint.FixedPoint;
			sortVariableSelections.Clear();
            treatTimeValuesAs = TreatTimeValuesAs.NumericFormat;
            lastGroupValues = null;
            minimumTimePerGroup = null;
            baselineSeedMap = null;
			base.DoReset();
		}

        /// <summary>
        /// Deep-copies the sort list and the fixed value into the clone by serializing both into
        /// one stream and reading them back in the same order. Swapping either the writes or the
        /// reads would mix up the two values.
        /// </summary>
        protected override void FinalizeClone(TransformationBase newCopy)
        {
            BaselineTransformationBase bTrans = ((BaselineTransformationBase)newCopy);
            MemoryStream memStream = new MemoryStream();
            IFormatter refFormatter = ServiceLocator.Current.GetInstance<IFormatter>();
            refFormatter.Serialize(memStream, sortVariableSelections);
            refFormatter.Serialize(memStream, FixedStartingPointValue);
            try
            {
                // The stream must be rewound after writing, or deserialization would start at its
                // end.
                memStream.Seek(0, SeekOrigin.Begin);
                var oldSort = (GenericCollection<string>)refFormatter.Deserialize(memStream);
                bTrans.sortVariableSelections = oldSort;
                bTrans.fixedStartingValue = refFormatter.Deserialize(memStream);
            }
            finally
            {
                memStream.Close();
            }
        }

		protected override ResourceString GetParameterName()
		{
			return ResourceStringHelper.GetTransformationResourceString("time.parameter.name");
		}

        /// <summary>
        /// A NaN baseline restricts every row of the group that lacks one.
        /// </summary>
        protected override bool GetTransformationRestriction(IRow sourceRow, double sourceValue)
        {
            return base.GetTransformationRestriction(sourceRow, sourceValue) || double.IsNaN(currentBaselineValue);
        }

        /// <summary>
        /// Hook run right after base preparation so that subclasses can set the destination
        /// column's unit.
        /// </summary>
        protected virtual void SetNewColumnUnit(IColumn destinationColumn)
        {
        }

        protected override void PrepareForTransformation(IWorksheet worksheet, IColumn sourceColumn, IColumn destinationColumn)
        {
            var timeColumn = worksheet.GetColumn(ColumnParameter.ColumnName);

            // In date/time mode, every time cell is copied into the temporary DateTime column. The
            // first null or unconvertible cell aborts preparation with an exception whose message
            // quotes the cell text.
            if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat)
            {
                newTimeColumnTemp = worksheet.AddColumn(timeColumn.ColumnName + "_TransformedTemp", typeof(DateTime), timeColumn.Unit);
                foreach (var row in worksheet.Rows)
                {
                    object cellValue = row[timeColumn];

                    if (Convert.IsDBNull(cellValue))
                    {
                        row[newTimeColumnTemp] = DBNull.Value;
                        throw new Exception(ResourceStringHelper.GetTransformationResourceString("missing.date.time").EnglishText);
                    }

                    if (TryConvertToDateTime(cellValue, out var convertedDate))
                    {
                        row[newTimeColumnTemp] = convertedDate;
                    
                    }
                    else
                    {
                        row[newTimeColumnTemp] = DBNull.Value;
                        string cellText = Convert.ToString(cellValue, CultureInfo.CurrentCulture) ?? string.Empty;
                        throw new Exception(ResourceStringHelper.GetTransformationResourceString("invalid.date.time", cellText).EnglishText);
                    }
                }
            }

            // The base runs first; after it, the fields below are reset so that each run starts
            // fresh.
            base.PrepareForTransformation(worksheet, sourceColumn, destinationColumn);
            SetNewColumnUnit(destinationColumn);
            // Clearing the recorded group makes the first row handled start a new group.
            lastGroupValues = null;
            parseSourceData = sourceColumn.DataType == typeof(string);
            parseTimeData = ColumnParameter.DataType == typeof(string);
            // PositiveInfinity marks the baseline as not yet computed for the no-group handlers.
            currentBaselineValue = double.PositiveInfinity;
            if (TreatTimeValuesAs == TreatTimeValuesAs.NumericFormat)
            {
                // Rows are sorted ascending by each group column and then by time, so each group
                // is contiguous and starts at its earliest time. The handlers and the seed map
                // rely on this order.
                createSortExpression(ColumnParameter);
                reorderData(ColumnParameter, worksheet);
            }
            else if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat)
            {
                createSortExpression(newTimeColumnTemp);
                reorderData(newTimeColumnTemp, worksheet);
            }
                    
            oldWorksheetSort = worksheet.Sort;
            // Must come before BuildMinimumTimeMap, setTransformationEvent and
            // BuildBaselineSeedMap, which all read sortColumnIndexes.
            setSortColumnIndexes(worksheet);
            if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat)
            {
                minimumTimePerGroup = BuildMinimumTimeMap(worksheet);
            }
            else
            {
                minimumTimePerGroup = null;
            }
            // Runs after parseTimeData is set, because the handler choice for numeric time depends
            // on it.
            setTransformationEvent();
            //prepare for transformation based on numeric or dateTime
            currentTransformedWorksheet = worksheet; //required in case of fixed starting point with no groups.
            this.sourceColumn = sourceColumn;
            // Needs sourceColumn and sortColumnIndexes to be assigned first, which is why it comes
            // last.
            BuildBaselineSeedMap(worksheet);

            //create the the new dateTime difference column. This column grabs past values to compute its new transformed values from a densed dataset.
            if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat && this.CreateTransformedTimeColumn)
            {
                // The column is created as text and switched to double after it is filled.
                IColumn newColumn = worksheet.AddColumn(timeColumn.ColumnName + "_Transformed", typeof(string), TransformedTimeColumnUnit);
                bool srcIsAlpha = sourceColumn.DataType == typeof(string);
                
                getBaselineTime(newTimeColumnTemp);
                globalCurrentTimeValue = DateTime.MaxValue;
                
                double tempSourceValue = double.NaN;
                foreach (var row in worksheet.Rows)
                {
                    // A new group clears the reference, so a group never inherits the previous
                    // group's time. The peek does not record the group; the handler called next
                    // does.
                    if (sortVariableSelections.Count > 0)
                    {
                        //then check if there are groups and we are at a new group, if so, wipe out the old global reference
                        if (checkRowForNewGroup(row, false))
                            globalCurrentTimeValue = DateTime.MaxValue;

                    }

                    // With groups, the per-group minimum date/time handler is used whatever the
                    // starting point is; without groups, the no-group handler records the time of
                    // the first row.
                    if (sortVariableSelections.Count > 0)
                        minimumPointTransformationPerGroupForNumericTime_DateTime(row, tempSourceValue, row.RowPosition);
                    else
                        minimumPointTransformationNoGroup(row, tempSourceValue, row.RowPosition);

                    // The source cell is parsed with the same rules as getObjectValue: null gives
                    // NaN, text is trimmed and parsed, and any other value is cast to double.
                    object tempSourceObj = row[sourceColumn.ColumnNumber];
                    bool invalidTempSourceValue = false;
                    if (Convert.IsDBNull(tempSourceObj))
                    {
                        invalidTempSourceValue = true;
                        tempSourceValue = double.NaN;
                    }
                    else if (!srcIsAlpha)
                    {
                        tempSourceValue = (double)tempSourceObj;
                    }
                    else
                    {
                        if (!double.TryParse(tempSourceObj.ToString().Trim(), out tempSourceValue))
                        {
                            invalidTempSourceValue = true;
                            tempSourceValue = double.NaN;
                        }
                    }

                    double tempcalculatedValue = invalidTempSourceValue ? double.NaN : GetCalculatedValue(row, tempSourceValue);
                    // A row gets an elapsed time when its calculated value is valid or a reference
                    // time exists, and only if its temporary time cell is not null; otherwise it
                    // gets null.
                    if ((!double.IsNaN(tempcalculatedValue) || DateTime.MaxValue != globalCurrentTimeValue) && row[newTimeColumnTemp] != DBNull.Value)
                    {
                        if (globalCurrentTimeValue == DateTime.MaxValue)
                            throw new Exception("Invalid date/time");

                        if (!TryConvertToDateTime(row[newTimeColumnTemp], out DateTime currentRowDate))
                        {
                            string cellText = Convert.ToString(row[newTimeColumnTemp], CultureInfo.CurrentCulture) ?? string.Empty;
                            throw new InvalidOperationException($"Invalid date/time '{cellText}' in column {newTimeColumnTemp.ColumnName}.");
                        }
                        // The group's earliest time from minimumTimePerGroup takes priority over
                        // the time set by the handlers.
                        DateTime referenceForRow = globalCurrentTimeValue;
                        if (minimumTimePerGroup != null)
                        {
                            string groupKey = BuildGroupKey(row);
                            if (minimumTimePerGroup.TryGetValue(groupKey, out var minimumForGroup))
                                referenceForRow = minimumForGroup;
                        }
                        if (referenceForRow == DateTime.MaxValue)
                            throw new Exception("Invalid date/time");
                        TimeSpan span = (currentRowDate - referenceForRow);
                        // The span is converted by unit text. For example, 45 days gives 1.5 for
                        // "month", about 0.123 for "year" and 45 for "day", and 2 ms gives 2000
                        // for "us". A unit text matching no case leaves the cell unset.
                        switch (this.TransformedTimeColumnUnit.Text)
                        {
                            case "year":
                                row[newColumn] = ((double)span.TotalDays) / 365;
                                break;
                            case "month":
                                row[newColumn] = ((double)span.TotalDays) / 30;
                                break;
                            case "week":
                                row[newColumn] = ((double)span.TotalDays) / 7;
                                break;
                            case "day":
                                row[newColumn] = ((double)span.TotalDays);
                                break;
                            case "hr":
                            case "h":
                                row[newColumn] = ((double)span.TotalHours);
                                break;
                            case "min":
                                row[newColumn] = ((double)span.TotalMinutes);
                                break;
                            case "sec":
                            case "s":
                                row[newColumn] = ((double)span.TotalSeconds);
                                break;
                            case "ms":
                                row[newColumn] = ((double)span.TotalMilliseconds);
                                break;
                            case "us":
                                row[newColumn] = ((double)(span.TotalMilliseconds) * 1000);
                                break;
                            case "ns":
                                row[newColumn] = ((double)(span.TotalMilliseconds) * 1000 * 1000);
                                break;
                        }
                    }
                    else
                    {
                        row[newColumn] = DBNull.Value;
                    }

                }

                // The loop above ran the baseline handlers with a placeholder value, so the
                // baseline and the recorded group are cleared for the transformation that follows.
                currentBaselineValue = double.PositiveInfinity;
                lastGroupValues = null;

                //finally, make the column numeric instead of aplpha by changing it's data type, if this is after calculations.
                newColumn.ChangeDataType(typeof(double));
            }

        }

        /// <summary>
        /// Returns the first cell that converts to a DateTime, or DateTime.MinValue if none does.
        /// </summary>
        private DateTime getBaselineTime(IColumn timeColumn)

        {
            //loop till start or next row
            var baseline = DateTime.MinValue;
            for (int i = 0; i < timeColumn.CellCount; i++)
            {
                if (!TryConvertToDateTime(timeColumn[i], out DateTime cellDate))
                {
                    continue;
                }
                baseline = cellDate;
                break;
            }
            return baseline;
        }

        /// <summary>
        /// One pass keeps the smallest time per group key; rows whose time is null or unconvertible
        /// are skipped. For example, group "A" with times 5 May and 2 May maps to 2 May.
        /// </summary>
        private Dictionary<string, DateTime> BuildMinimumTimeMap(IWorksheet worksheet)
        {
            var map = new Dictionary<string, DateTime>();

            foreach (IRow row in worksheet.Rows)
            {
                object cellValue = row[newTimeColumnTemp];
                if (cellValue == DBNull.Value || !TryConvertToDateTime(cellValue, out DateTime cellDate))
                {
                    continue;
                }

                string groupKey = BuildGroupKey(row);
                if (map.TryGetValue(groupKey, out DateTime currentMin))
                {
                    if (cellDate < currentMin)
                    {
                        map[groupKey] = cellDate;
                    }
                }
                else
                {
                    map[groupKey] = cellDate;
                }
            }

            return map;
        }

        /// <summary>
        /// With no group columns, every row gets the same empty key, so the whole sheet is one
        /// group. Values are joined with the U+001F separator so that ("a","bc") and ("ab","c")
        /// give different keys. Null cells and DBNull both add nothing to the key.
        /// </summary>
        private string BuildGroupKey(IRow row)
        {
            if (sortColumnIndexes == null || sortColumnIndexes.Length == 0)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            for (int i = 0; i < sortColumnIndexes.Length; i++)
            {
                if (i > 0)
                {
                    builder.Append('\u001F');
                }
                object cellValue = row[sortColumnIndexes[i]];
                builder.Append(cellValue?.ToString() ?? string.Empty);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Sorts the worksheet in place with ascending keys: the group columns in selection order,
        /// with the time column as the last tiebreaker.
        /// </summary>
        private void reorderData(IColumn timeColumnToSort, IWorksheet worksheet)
        {
            var newComparer = new NaturalRowSortComparer();

            var sortDirection = SortDirection.Ascending;//asc
            for (int lp = 0; lp < sortVariableSelections.Count; lp++)
                newComparer.Columns.Add(new RowSortColumnArgument(sortVariableSelections[lp], sortDirection));

            //add time column as last sort item
            newComparer.Columns.Add(new RowSortColumnArgument(timeColumnToSort.ColumnName, sortDirection));

            worksheet.ReorderData(newComparer);

        }

        /// <summary>
        /// Builds text such as "Site asc,Dose asc,Time asc", placing the time column last.
        /// </summary>
        private string createSortExpression(IColumn timeColumnToSort)
        {
            var bldr = new StringBuilder();

            for (int lp = 0; lp < sortVariableSelections.Count; lp++)
            {
                bldr.Append(sortVariableSelections[lp]);
                bldr.Append(" asc");
                bldr.Append(",");
            }

            //add time column as last sort item
            bldr.Append(timeColumnToSort.ColumnName);
            bldr.Append(" asc");

            return bldr.ToString();
        }

        /// <summary>
        /// When there are no group columns, sortColumnIndexes is set to an empty array, which
        /// BuildGroupKey and BuildBaselineSeedMap treat as no grouping.
        /// </summary>
        private void setSortColumnIndexes(IWorksheet worksheet)
        {
            if (sortVariableSelections.Count > 0)
            {
                sortColumnIndexes = new int[sortVariableSelections.Count];
                for (int ct = 0; ct < sortColumnIndexes.Length; ct++)
                {
                    IColumn cl = worksheet.GetColumn(sortVariableSelections[ct]);
                    sortColumnIndexes[ct] = cl.ColumnNumber;
                }
            }
            else
            {
                sortColumnIndexes = new int[0];
            }
        }

        /// <summary>
        /// Chooses the per-row baseline handler from time format, grouping and starting point. The
        /// date/time case without groups reuses the numeric minimum handler, and date/time per-group
        /// minimum has no separate text-time variant.
        /// </summary>
        private void setTransformationEvent()
        {
            if (this.TreatTimeValuesAs == TreatTimeValuesAs.NumericFormat)
            {
                if (sortVariableSelections.Count > 0)
                {
                    if (baselineStartingPoint == BaselineStartingPoint.FixedPoint)
                    {
                        transformationEvent = fixedPointTransformationPerGroup;
                    }
                    else if (parseTimeData)
                    {
                        transformationEvent = minimumPointTransformationPerGroupForAlphaTime;
                    }
                    else
                    {
                        transformationEvent = minimumPointTransformationPerGroupForNumericTime;
                    }
                }
                else
                {
                    if (baselineStartingPoint == BaselineStartingPoint.FixedPoint)
                    {
                        transformationEvent = fixedPointTransformationNoGroup;
                    }
                    else
                    {
                        transformationEvent = minimumPointTransformationNoGroup;
                    }
                }
            }
            else if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat)
            {
                if (sortVariableSelections.Count > 0)
                {
                    if (baselineStartingPoint == BaselineStartingPoint.FixedPoint)
                    {
                        transformationEvent = fixedPointTransformationPerGroup_DateTime;
                    }
                    else
                    {
                        transformationEvent = minimumPointTransformationPerGroupForNumericTime_DateTime;
                    }
                }
                else
                {
                    if (baselineStartingPoint == BaselineStartingPoint.FixedPoint)
                    {
                        transformationEvent = fixedPointTransformationNoGroup_DateTime;
                    }
                    else
                    {
                        transformationEvent = minimumPointTransformationNoGroup;
                    }
                }

            }
        }

        protected override void TransformationComplete(IWorksheet worksheet)
        {
            worksheet.Sort = oldWorksheetSort;

            //remove the temporary time column from worksheet, if it was set
            if (newTimeColumnTemp != null)
            {
                var _tmpcol = worksheet.GetColumn(newTimeColumnTemp.ColumnName);
                if (_tmpcol != null)
                    worksheet.RemoveColumn(_tmpcol);
            }
            newTimeColumnTemp = null;
            minimumTimePerGroup = null;
            baselineSeedMap = null;
        }

        /// <summary>
        /// The base preparation runs before the handler, and both see the same row and index.
        /// </summary>
        protected override void PrepareTransformationForRow(IRow sourceRow, double sourceValue, int rowIndex)
        {
            base.PrepareTransformationForRow(sourceRow, sourceValue, rowIndex);
            transformationEvent(sourceRow, sourceValue, rowIndex);
        }

        /// <summary>
        /// Null time values are allowed; the handlers skip or fall back on rows with no valid time.
        /// </summary>
        public override bool AllowNullColumnParameterValue
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The setters on this and the next two properties mark the instance modified only when the
        /// value changes.
        /// </summary>
        public BaselineStartingPoint BaselineStartingPoint 
        { 
            get { return baselineStartingPoint; } 
            set
            {
                if (baselineStartingPoint != value)
                {
                    baselineStartingPoint = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Any value is stored here, but the handlers require its ToString() to parse as a double
        /// in numeric mode or as a DateTime in date/time mode. A value that fails to parse throws
        /// when a fixed-point handler runs.
        /// </summary>
        public object FixedStartingPointValue 
        {
            get { return fixedStartingValue; } 
            set
            {
                if (fixedStartingValue != value)
                {
                    fixedStartingValue = value;
                    Modified = true;
                }
            }
        }

        public TreatTimeValuesAs TreatTimeValuesAs
        {
            get { return treatTimeValuesAs; }
            set
            {
                if (treatTimeValuesAs != value)
                {
                    treatTimeValuesAs = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Unlike the settings above, this setter and CreateTransformedTimeColumn do not mark the
        /// instance modified, and neither value takes part in Equals.
        /// </summary>
        public IUnit TransformedTimeColumnUnit
        {
            get { return transformedTimeColumnUnit; }
            set
            {
                transformedTimeColumnUnit = value;
            }
        }

        public bool CreateTransformedTimeColumn { 
            get { return createTransformedTimeColumn; }
            set { createTransformedTimeColumn = value; }
        }

        public GenericCollection<string> SortVariableSelections { get { return sortVariableSelections; } }

        /// <summary>
        /// Comparison is order-sensitive and ignores case and surrounding spaces. For example,
        /// ["Site "] equals ["site"], but ["A","B"] does not equal ["B","A"].
        /// </summary>
        private bool compareSortLists(GenericCollection<string> list1, GenericCollection<string> list2)
        {
            bool areEqual = (list1.Count == list2.Count);
            if (areEqual)
            {
                for (int ct = 0; ct < list1.Count; ct++)
                {
                    areEqual = (list1[ct].ToLower().Trim().Equals(list2[ct].ToLower().Trim()));
                    if (!areEqual)
                        break;
                }
            }
            return areEqual;
        }

        /// <summary>
        /// When the time is text, the order after sorting may not follow numeric time, so the whole
        /// group is scanned. The baseline comes from the row with the smallest parsed time that has
        /// a valid source value. For example, with times 3, 1, 2 and sources 10, NaN, 7, the result
        /// is 7. If nothing qualifies, the group's first row is tried.
        /// </summary>
        private void minimumPointTransformationPerGroupForAlphaTime(IRow sourceRow, double sourceValue, int rowIndex) 
        {
            if (checkRowForNewGroup(sourceRow, true))
            {
                currentBaselineValue = double.NaN;
                double compareValue = double.MaxValue;
                int currentRow = rowIndex;
                IRow testRow = sourceRow;

                // BaseLine Value = Source Number corresponding to the minimum Alpha time
                do
                {
                    double currentTime = GetColumnParameterValueForRow(testRow);
                    // The smaller time is recorded only when that row's source is valid, so a row
                    // with a NaN source never blocks a later, larger time.
                    if (!double.IsNaN(currentTime) && currentTime < compareValue && TryAssignBaselineFromRow(testRow))
                    {
                        compareValue = currentTime;
                    }

                    currentRow++;
                    testRow = GetSourceRow(currentRow, sourceRow.Worksheet);
                }
                while ((testRow != null) && !checkRowForNewGroup(testRow, false));

                if (double.IsNaN(currentBaselineValue))
                {
                    TryAssignBaselineFromRow(sourceRow);
                }
            }
        }

        /// <summary>
        /// On a new group, the baseline comes first from the seed cache. Failing that, it comes
        /// from the first row in the group with a valid time and source, which the ascending sort
        /// makes the earliest. As a last resort, the group's first row is used even without a valid
        /// time. Rows that are not the start of a group keep the current baseline.
        /// </summary>
        private void minimumPointTransformationPerGroupForNumericTime(IRow sourceRow, double sourceValue, int rowIndex) 
        {
            if (checkRowForNewGroup(sourceRow, true))
            {
                currentBaselineValue = double.NaN;
                if (TryAssignBaselineFromCache(sourceRow))
                {
                    return;
                }
                if (TryAssignBaselineWithNumericTime(sourceRow, requireValidTime: true))
                {
                    return;
                }

                int currentRow = rowIndex + 1;
                IRow testRow = GetSourceRow(currentRow, sourceRow.Worksheet);
                while (testRow != null && !checkRowForNewGroup(testRow, false))
                {
                    if (TryAssignBaselineWithNumericTime(testRow, requireValidTime: true))
                    {
                        break;
                    }
                    currentRow++;
                    testRow = GetSourceRow(currentRow, sourceRow.Worksheet);
                }

                if (double.IsNaN(currentBaselineValue))
                {
                    TryAssignBaselineWithNumericTime(sourceRow, requireValidTime: false);
                }
            }
        }

        /// <summary>
        /// Same search as the numeric per-group handler, but each success also records the row's
        /// time as the reference time, which the elapsed-time column uses. Both values are cleared
        /// at each group start.
        /// </summary>
        private void minimumPointTransformationPerGroupForNumericTime_DateTime(IRow sourceRow, double sourceValue, int rowIndex)
        {
            if (checkRowForNewGroup(sourceRow, true))
            {
                currentBaselineValue = double.NaN;
                globalCurrentTimeValue = DateTime.MaxValue;
                if (TryAssignBaselineFromCache(sourceRow))
                {
                    return;
                }
                if (TryAssignBaselineWithDateTime(sourceRow, requireValidTime: true))
                {
                    return;
                }

                int currentRow = rowIndex + 1;
                IRow testRow = GetSourceRow(currentRow, sourceRow.Worksheet);
                while (testRow != null && !checkRowForNewGroup(testRow, false))
                {
                    if (TryAssignBaselineWithDateTime(testRow, requireValidTime: true))
                    {
                        break;
                    }
                    currentRow++;
                    testRow = GetSourceRow(currentRow, sourceRow.Worksheet);
                }

                if (double.IsNaN(currentBaselineValue))
                {
                    TryAssignBaselineWithDateTime(sourceRow, requireValidTime: false);
                }
            }
        }

        /// <summary>
        /// Sets the baseline once per run from the first row it sees; in date/time mode, it also
        /// records that row's time. If the first value is NaN, the baseline stays NaN rather than
        /// Infinity, so it is never computed again and every row is restricted.
        /// </summary>
        private void minimumPointTransformationNoGroup(IRow sourceRow, double sourceValue, int rowIndex)
        {
            if (double.IsPositiveInfinity(currentBaselineValue))
            {
                currentBaselineValue = sourceValue;
                if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat)
                {
                    globalCurrentTimeValue = GetColumnParameterValueForRow_DateTime(sourceRow);
                }

            }
        }

        /// <summary>
        /// On a new group, scans forward from the current row, stopping at the group's end, for the
        /// first row whose time equals the parsed fixed value. That row's source becomes the
        /// baseline, even if it is NaN. With fixed value 0 and times 2, 0, 1, the second row is
        /// used; if no time matches, the baseline stays NaN.
        /// </summary>
        private void fixedPointTransformationPerGroup(IRow sourceRow, double sourceValue, int rowIndex)
        {
            int currentRow = rowIndex;//not rowIndex+1, here we have to stay at current row and look for baseline values
            if (checkRowForNewGroup(sourceRow, true))
            {
                currentBaselineValue = double.NaN;
                double testTime = double.NaN;
                IRow testRow = sourceRow;
                do
                {
                    testTime = GetColumnParameterValueForRow(testRow);

                    if (double.IsNaN(testTime) || testTime != double.Parse(FixedStartingPointValue.ToString()))
                    {
                        currentRow++;
                        testRow = GetSourceRow(currentRow, sourceRow.Worksheet);
                    }
                    else
                    {
                        currentBaselineValue = getObjectValue(testRow[sourceColumn.ColumnNumber], parseSourceData);
                        testRow = null;

                    }
                }
                while ((testRow != null) &&
                        !checkRowForNewGroup(testRow, false) && double.IsNaN(currentBaselineValue));
            }
        }

        /// <summary>
        /// Date/time counterpart of the per-group fixed-point search: DateTime.MaxValue from the
        /// time read counts as no time, and a match needs the exact parsed DateTime.
        /// </summary>
        private void fixedPointTransformationPerGroup_DateTime(IRow sourceRow, double sourceValue, int rowIndex)
        {
            int currentRow = rowIndex;//not rowIndex+1, here we have to stay at current row and look for baseline values
            if (checkRowForNewGroup(sourceRow, true))
            {
                currentBaselineValue = double.NaN;
                DateTime testTime = DateTime.MaxValue;
                IRow testRow = sourceRow;
                do
                {
                    testTime = GetColumnParameterValueForRow_DateTime(testRow);

                    if (testTime == DateTime.MaxValue || testTime != DateTime.Parse(FixedStartingPointValue.ToString()))
                    {
                        currentRow++;
                        testRow = GetSourceRow(currentRow, sourceRow.Worksheet);
                    }
                    else
                    {
                        currentBaselineValue = getObjectValue(testRow[sourceColumn.ColumnNumber], parseSourceData);
                        testRow = null;

                    }
                }
                while ((testRow != null) &&
                        !checkRowForNewGroup(testRow, false) && double.IsNaN(currentBaselineValue));
            }
        }


        /// <summary>
        /// Without groups, the first call scans the whole worksheet from the top for the first time
        /// equal to the fixed value and takes that row's source. If nothing matches, the baseline
        /// stays Infinity and the scan repeats on the next row.
        /// </summary>
        private void fixedPointTransformationNoGroup(IRow sourceRow, double sourceValue, int rowIndex)
        {
            if (double.IsPositiveInfinity(currentBaselineValue))
            {
                IColumn currentColumn = currentTransformedWorksheet.GetColumn(ColumnParameter.ColumnName);
                for (int rowct = 0; rowct < currentTransformedWorksheet.Rows.Count; rowct++)
                {
                    double currentTimeValue = getObjectValue(currentTransformedWorksheet[currentColumn, currentTransformedWorksheet.GetRow(rowct)], parseTimeData);

                    if (currentTimeValue == double.Parse(FixedStartingPointValue.ToString()))
                    {
                        var newrow = currentTransformedWorksheet.GetRow(rowct);
                        currentBaselineValue = getObjectValue(newrow[sourceColumn.ColumnNumber], parseSourceData);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Date/time counterpart; the fixed value is parsed once per scan, and rows whose time
        /// reads as DateTime.MaxValue never match.
        /// </summary>
        private void fixedPointTransformationNoGroup_DateTime(IRow sourceRow, double sourceValue, int rowIndex)
        {
            if (double.IsPositiveInfinity(currentBaselineValue))
            {
                DateTime fixedTime = DateTime.Parse(FixedStartingPointValue.ToString());
                for (int rowct = 0; rowct < currentTransformedWorksheet.Rows.Count; rowct++)
                {
                    var newrow = currentTransformedWorksheet.GetRow(rowct);
                    DateTime currentTimeValue = GetColumnParameterValueForRow_DateTime(newrow);
                    if (currentTimeValue != DateTime.MaxValue && currentTimeValue == fixedTime)
                    {
                        currentBaselineValue = getObjectValue(newrow[sourceColumn.ColumnNumber], parseSourceData);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a cached seed exists with a non-NaN value; in date/time mode, the
        /// seed's time, or MaxValue when it has none, becomes the reference. On a miss in date/time
        /// mode, the group's earliest time is still recorded as the reference.
        /// </summary>
        private bool TryAssignBaselineFromCache(IRow sourceRow)
        {
            string groupKey = BuildGroupKey(sourceRow);
            if (baselineSeedMap != null && baselineSeedMap.TryGetValue(groupKey, out BaselineSeed seed))
            {
                currentBaselineValue = seed.BaselineValue;
                if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat)
                {
                    globalCurrentTimeValue = seed.DateTimeValue ?? DateTime.MaxValue;
                }
                return !double.IsNaN(currentBaselineValue);
            }
            if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat && minimumTimePerGroup != null)
            {
                if (minimumTimePerGroup.TryGetValue(groupKey, out var groupReference))
                {
                    globalCurrentTimeValue = groupReference;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the baseline from the row's source value only when that value parses to a number; a
        /// null row or a NaN value leaves the baseline unchanged.
        /// </summary>
        private bool TryAssignBaselineFromRow(IRow row)
        {
            if (row == null)
            {
                return false;
            }

            double candidateValue = getObjectValue(row[sourceColumn.ColumnNumber], parseSourceData);
            if (double.IsNaN(candidateValue))
            {
                return false;
            }

            currentBaselineValue = candidateValue;
            return true;
        }

        /// <summary>
        /// With requireValidTime false, the time is not read at all, and only the source value
        /// decides.
        /// </summary>
        private bool TryAssignBaselineWithNumericTime(IRow row, bool requireValidTime)
        {
            double currentTime = requireValidTime ? GetColumnParameterValueForRow(row) : double.NaN;
            if (requireValidTime && double.IsNaN(currentTime))
            {
                return false;
            }
            return TryAssignBaselineFromRow(row);
        }

        /// <summary>
        /// The time is always read; with requireValidTime false, an invalid time is still stored,
        /// so the reference becomes DateTime.MaxValue.
        /// </summary>
        private bool TryAssignBaselineWithDateTime(IRow row, bool requireValidTime)
        {
            DateTime currentTime = GetColumnParameterValueForRow_DateTime(row);
            if (requireValidTime && currentTime == DateTime.MaxValue)
            {
                return false;
            }
            return TryAssignBaselineFromRow(row) && SetGlobalTimeValue(currentTime);
        }

        /// <summary>
        /// Always returns true, so it can follow &amp;&amp; and run only after the baseline was
        /// assigned.
        /// </summary>
        private bool SetGlobalTimeValue(DateTime candidateTime)
        {
            globalCurrentTimeValue = candidateTime;
            return true;
        }

        /// <summary>
        /// DBNull gives NaN. Unparsed values are unboxed straight to double, which throws
        /// InvalidCastException for any other boxed type. Parsed values are trimmed first, so " 3.5
        /// " gives 3.5 and "abc" gives NaN.
        /// </summary>
        private double getObjectValue(object value, bool parseValue)
        {
            double objValue;
            if (value == DBNull.Value)
                objValue = double.NaN;
            else if (!parseValue)
                objValue = (double) value;
            else if (!double.TryParse(value.ToString().Trim(), out objValue))
                objValue = double.NaN;
            return objValue;
        }

        /// <summary>
        /// A row starts a new group when there is no recorded group or any group column differs by
        /// object.Equals. With no group columns, only the first call reports a new group. A peek
        /// with no recorded group still allocates an all-null array, so later checks compare
        /// against nulls until a group is recorded.
        /// </summary>
        private bool checkRowForNewGroup(IRow rowToCheck, bool setLastGroup)
        {
            bool isNewGroup = (lastGroupValues == null);
            if (!isNewGroup)
            {
                for (int ct = 0; !isNewGroup && ct < sortColumnIndexes.Length; ct++)
                    isNewGroup = !object.Equals(rowToCheck[sortColumnIndexes[ct]], lastGroupValues[ct]);
            }

            if (isNewGroup)
            {
                if (lastGroupValues == null)
                    lastGroupValues = new object[sortColumnIndexes.Length];
                if (setLastGroup)
                {
                    for (int ct = 0; ct < sortColumnIndexes.Length; ct++)
                        lastGroupValues[ct] = rowToCheck[sortColumnIndexes[ct]];
                }
            }
            return isNewGroup;
        }

        /// <summary>
        /// One pass over the sorted rows finds, for each contiguous group key, the first row with
        /// both a valid source and a valid time (preferred). It also finds the first row with a
        /// valid source, whatever its time (fallback). Each group is committed when the key
        /// changes. For example, rows (no time, 5) and (time 2, 8) give 8. Groups with no valid
        /// source get no entry.
        /// </summary>
        private void BuildBaselineSeedMap(IWorksheet worksheet)
        {
            if (baselineStartingPoint != BaselineStartingPoint.MinimumPerGroup || sortColumnIndexes == null || sortColumnIndexes.Length == 0)
            {
                baselineSeedMap = null;
                return;
            }

            baselineSeedMap = new Dictionary<string, BaselineSeed>(StringComparer.Ordinal);
            string currentGroup = null;
            BaselineSeed? preferredSeed = null;
            BaselineSeed? fallbackSeed = null;

            foreach (IRow row in worksheet.Rows)
            {
                string rowKey = BuildGroupKey(row);
                if (currentGroup == null || !string.Equals(currentGroup, rowKey, StringComparison.Ordinal))
                {
                    CommitBaselineSeed(currentGroup, preferredSeed, fallbackSeed);
                    currentGroup = rowKey;
                    preferredSeed = null;
                    fallbackSeed = null;
                }

                // A row is tested as a fallback only when it does not become the preferred seed.
                if (!preferredSeed.HasValue && TryCreateBaselineSeed(row, requireValidTime: true, out BaselineSeed preferred))
                {
                    preferredSeed = preferred;
                }
                else if (!fallbackSeed.HasValue && TryCreateBaselineSeed(row, requireValidTime: false, out BaselineSeed fallback))
                {
                    fallbackSeed = fallback;
                }
            }

            // Commits the last group, which no key change follows.
            CommitBaselineSeed(currentGroup, preferredSeed, fallbackSeed);

            // An empty map is stored as null, so lookups skip the cache entirely.
            if (baselineSeedMap.Count == 0)
            {
                baselineSeedMap = null;
            }
        }

        /// <summary>
        /// The null key at the start of the scan is skipped; a preferred seed beats a fallback
        /// seed.
        /// </summary>
        private void CommitBaselineSeed(string groupKey, BaselineSeed? preferredSeed, BaselineSeed? fallbackSeed)
        {
            if (groupKey == null)
            {
                return;
            }

            if (preferredSeed.HasValue)
            {
                baselineSeedMap[groupKey] = preferredSeed.Value;
            }
            else if (fallbackSeed.HasValue)
            {
                baselineSeedMap[groupKey] = fallbackSeed.Value;
            }
        }

        /// <summary>
        /// A seed needs a numeric source value. In date/time mode, it carries the row's time, or
        /// null when that time is invalid. Numeric-time seeds carry no time.
        /// </summary>
        private bool TryCreateBaselineSeed(IRow row, bool requireValidTime, out BaselineSeed seed)
        {
            seed = default;
            double candidateValue = getObjectValue(row[sourceColumn.ColumnNumber], parseSourceData);
            if (double.IsNaN(candidateValue))
            {
                return false;
            }

            if (this.TreatTimeValuesAs == TreatTimeValuesAs.DateTimeFormat)
            {
                DateTime candidateTime = GetColumnParameterValueForRow_DateTime(row);
                if (requireValidTime && candidateTime == DateTime.MaxValue)
                {
                    return false;
                }
                seed = new BaselineSeed(candidateValue, candidateTime == DateTime.MaxValue ? (DateTime?)null : candidateTime);
                return true;
            }

            double numericTime = GetColumnParameterValueForRow(row);
            if (requireValidTime && double.IsNaN(numericTime))
            {
                return false;
            }

            seed = new BaselineSeed(candidateValue, null);
            return true;
        }

        /// <summary>
        /// Pairs a group's baseline value with its optional reference time for baselineSeedMap.
        /// </summary>
        private readonly struct BaselineSeed
        {
            public BaselineSeed(double baselineValue, DateTime? dateTimeValue)
            {
                BaselineValue = baselineValue;
                DateTimeValue = dateTimeValue;
            }

            public double BaselineValue { get; }

            public DateTime? DateTimeValue { get; }
        }
    }
}
