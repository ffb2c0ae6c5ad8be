using System;
using System.Collections.Generic;
using System.Globalization;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// Criteria format attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)] 
    public sealed class CriteriaFormatAttribute : Attribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="format">Format string.</param>
        public CriteriaFormatAttribute(string format)
        {
            this.format = format;
        }

        /// <summary>
        /// Gets the format string.
        /// </summary>
        public string Format
        {
            get { return format; }
        }

        private readonly string format;
    }

    /// <summary>
    /// Criteria formatter.
    /// </summary>
    public static class CriteriaFormatter
    {
        /// <summary>
        /// Gets the format string for the given comparison type.
        /// </summary>
        /// <param name="comparison">Comparison type.</param>
        /// <returns>Format string.</returns>
        static public string GetFormat(ComparisonType comparison)
        {
            return GetFormat(comparison, ComparisonFormatStrings);
        }

        /// <summary>
        /// Gets the format string for the given logical type.
        /// </summary>
        /// <param name="logicalType">Logical type.</param>
        /// <returns>Format string.</returns>
        static public string GetFormat(LogicalType logicalType)
        {
            return GetFormat(logicalType, LogicalFormatStrings);
        }

        /// <summary>
        /// Caches each enum value's format string in the given dictionary the first time it is
        /// asked for. The static dictionaries have no locking.
        /// </summary>
        private static string GetFormat<T>(T type, Dictionary<T, string> lookup) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
            if (!lookup.ContainsKey(type))
            {
                // If the value has no CriteriaFormat attribute, GetAttribute throws and nothing is
                // cached.
                CriteriaFormatAttribute attribute = GetAttribute((object)type as Enum);
                lookup[type] = attribute.Format;
            }
            return lookup[type];
        }

        /// <summary>
        /// Gets the criteria format attribute for the given enum value.
        /// </summary>
        /// <param name="enumValue">Enum value.</param>
        /// <returns>Criteria format attribute.</returns>
        public static CriteriaFormatAttribute GetAttribute(Enum enumValue)
        {
            // Reads the member whose name matches ToString(). A value that is not a named member,
            // such as an undefined number, has no member, so indexing [0] throws.
            object[] attributes = enumValue.GetType().GetMember(enumValue.ToString())[0].GetCustomAttributes(typeof(CriteriaFormatAttribute), false);
            if (attributes.Length == 0)
                throw new ArgumentException("No format attribute for Comparison: " + enumValue);
            return attributes[0] as CriteriaFormatAttribute;
        }

        /// <summary>
        /// formats parameter value based on column's DataType
        /// </summary>
        /// <param name="criteriaValue">Value to be formatted</param>
        /// <param name="column">Used for determining the format heuristics</param>
        /// <returns>Formatted value.</returns>
        public static object FormatValue(object criteriaValue, IColumn column, bool forceNumeric)
        {
            var format = TextFormat;

            // The non-short-circuit | makes no difference here, because both operands are plain
            // bools.
            if (column.DataType == typeof(double) | forceNumeric)
            {
                format = NumericFormat;
            }

            // treatment for single quotes
            if (criteriaValue is string)
            {
                // Doubles each single quote so the value stays inside the quoted literal. For
                // example, O'Brien becomes 'O''Brien' in text format.
                criteriaValue = (criteriaValue as string).Replace("'", "''");
            }

            // With NumericFormat the value goes into the expression unquoted. For example, 3.5
            // renders as 3.5, and in text format as '3.5'.
            return string.Format(format == NumericFormat ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture, format, criteriaValue);
        }

        static private Dictionary<ComparisonType, string> ComparisonFormatStrings = new Dictionary<ComparisonType, string>();
        static private Dictionary<LogicalType, string> LogicalFormatStrings = new Dictionary<LogicalType, string>();

        private static readonly string TextFormat = "'{0}'";
        private static readonly string NumericFormat = "{0}";
    }
}
