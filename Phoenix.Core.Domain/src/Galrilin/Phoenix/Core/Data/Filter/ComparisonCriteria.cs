using System;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// Comparison criteria.
    /// </summary>
    public class ComparisonCriteria : CriteriaBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="worksheet">Target worksheet.</param>
        /// <param name="column">Column whose values will be used in the comparison.</param>
        /// <param name="value">Comparison value</param>
        /// <param name="comparison">Comparison type.</param>
        public ComparisonCriteria(IWorksheet worksheet, IColumn column, object value, ComparisonType comparison) :
            this(worksheet, column, value, comparison, false)
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="worksheet">Target worksheet.</param>
        /// <param name="column">Column whose values will be used in the comparison.</param>
        /// <param name="value">Comparison value</param>
        /// <param name="comparison">Comparison type.</param>
        /// <param name="forceNumeric">If true, the underlying format for the values will be numeric format</param>
        public ComparisonCriteria(IWorksheet worksheet, IColumn column, object value, ComparisonType comparison, bool forceNumeric) : base(worksheet)
        {
            // Null is rejected here because PerformGetFilter and FormatValue read the column. The
            // value may be null.
            if (column == null)
            {
                throw new ArgumentException("Column cannot be null");
            }
            this.Column = column;
            this.Value = value;
            this.Comparison = comparison;
            this.ForceNumeric = forceNumeric;
        }

        /// <summary>
        /// Get the complimentary negated criteria.
        /// </summary>
        /// <returns>Negated.</returns>
        public override IFilterCriteria Not()
        {
            return new NotComparisonCriteria(Worksheet, Column, Value, Comparison, ForceNumeric);
        }

        /// <summary>
        /// Indicates if this criteria is negative.
        /// </summary>
        /// <value><c>false</c>.</value>
        public override bool IsNegation
        {
            get { return false; }
        }

        protected override string  PerformGetFilter()
        {
            // When ForceNumeric is set, the safe name is asked for as if the column held doubles,
            // so the name matches the unquoted value.
            string name = ForceNumeric ? ServiceManager.DataService.GetFilterSafeName(Column, typeof(double)) : ServiceManager.DataService.GetFilterSafeName(Column);
            string format = CriteriaFormatter.GetFormat(Comparison);
            object formattedValue = CriteriaFormatter.FormatValue(Value, Column, ForceNumeric);
            // The comparison format takes the name as {0} and the formatted value as {1}.
            return string.Format(format, name, formattedValue);
        }

        /// <summary>
        /// Comparison type.
        /// </summary>
        public ComparisonType Comparison { get; private set; }

        /// <summary>
        /// Comparison column.
        /// </summary>
        public IColumn Column { get; private set; }

        /// <summary>
        /// Comparison value.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// If true, we can format the column filters >= <= etc. numerically.
        /// </summary>
        public bool ForceNumeric { get; private set; }

        /// <summary>
        /// DB null text = NULL
        /// </summary>
        [NonSerialized]
        public static readonly string DBNullText = "NULL";

        /// <summary>
        /// get TextValue property
        /// </summary>
        public string TextValue
        {
            get
            {
                if (Value == null)
                {
                    return string.Empty;
                }

                return Value.ToString();
            }
        }

        /// <summary>
        /// get NumericValue for comparison
        /// </summary>
        public double? NumericValue
        {
            get
            {
                // A boxed double matches double? here, so double values return directly without a
                // parse.
                if (Value is double?)
                {
                    return Value as double?;
                }

                double number;
                // A value that is null or cannot be parsed gives null rather than 0. For example,
                // "abc" gives null and "2.5" gives 2.5 under the current culture.
                if (Value != null && double.TryParse(Value.ToString(), out number))
                {
                    return number;
                }

                return null;
            }
        }
    }
}
