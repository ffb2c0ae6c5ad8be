using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Galrilin.Phoenix.Core.Data.HeaderAnalysis
{
    public static class HeaderImportHelper
    {
        private const string Pattern = @"([a-zA-Z0-9!?@#$&\\-`.+,/\""\s-]+)([\({]\S*[\)}])$";

        /// <summary>
        /// Determines whether specified values rows contains header based on first and second rows.
        /// </summary>
        /// <param name="headerValues">The header values.</param>
        /// <param name="secondRowValues">The second row values.</param>
        /// <returns>
        /// <c>true</c> if values has header; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasHeader(List<string> headerValues, List<string> secondRowValues)
        {
            // A first row is not a header if any cell is null or empty, any cell parses as a
            // number, or it has fewer non-empty cells than the second row. For example, headers
            // "Time","Conc" over data "0","1.5","x" fail, because 2 is less than 3.
            if (headerValues == null || headerValues.Any(c => double.TryParse(c, out var _)) || headerValues.Any(c => string.IsNullOrEmpty(c)) || (headerValues?.Where(c => !string.IsNullOrEmpty(c)).ToList().Count ?? 0) < (secondRowValues?.Where(c => !string.IsNullOrEmpty(c)).ToList().Count ?? 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether [has unit in header] [the specified values].
        /// </summary>
        /// <param name="headerValues">The header values.</param>
        /// <returns>
        /// <c>true</c> if [has unit in header] [the specified values]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasUnitInHeader(List<string> headerValues)
        {
            // A header has units only when some cell has a parenthesised or braced suffix that
            // UnitsProvider accepts. For example, "Conc (ng/mL)" counts, but "Conc (abc)" does not
            // if its unit is rejected.
            if ((headerValues?.Select(GetTitleAndUnitFromString))?.Any(titleAndUnit => !string.IsNullOrEmpty(titleAndUnit.Unit)) == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether [has units] [the specified source data].
        /// </summary>
        /// <param name="sourceData">The source data.</param>
        /// <returns>
        /// <c>true</c> if [has units] [the specified source data]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasUnits(List<string> sourceData)
        {
            // Each cell is paired with itself when it is a valid unit string, or with null when it
            // is not.
            var unitsAndCells = sourceData?.Select(cell => (Unit: Match(cell), Cell: cell));

            if (unitsAndCells == null)
            {
                return false;
            }

            // True only when at least one cell is a unit and every non-unit cell is empty, so a
            // row mixing units and other text is not a units row.
            return unitsAndCells.Any(uc => uc.Unit != null) && unitsAndCells.Where(uc => uc.Unit == null).All(uc => string.IsNullOrEmpty(uc.Cell));
        }

        /// <summary>
        /// Gets the title and unit from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static (string Title, string Unit) GetTitleAndUnitFromString(string value)
        {
            (string Title, string Unit)? headerAndUnit = TryGetTitleAndUnitFromString(value);

            if (headerAndUnit == null)
            {
                // Not reached in practice, because TryGetTitleAndUnitFromString never returns
                // null.
                return (value.Trim(), null);
            }

            // An unrecognised unit is dropped to null, so only known units count as present.
            return (headerAndUnit.Value.Title.Trim(), UnitsProvider.IsValidUnits(headerAndUnit.Value.Unit) ? headerAndUnit.Value.Unit : null);
        }

        /// <summary>
        /// Tries the get title and unit from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static (string Title, string Unit)? TryGetTitleAndUnitFromString(string value)
        {
            Regex regex = new Regex(Pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(value);

            // With no bracketed suffix the unit is the empty string, which later reads as no unit.
            if (!match.Success || match.Groups.Count != 3)
            {
                return (value.Trim(), string.Empty);
            }

            // The bracket characters are removed from group 2. For example, "(ng/mL)" gives
            // "ng/mL".
            return (match.Groups[1].Value.Trim(), match.Groups[2].Value.Substring(1, match.Groups[2].Value.Length - 2).Trim());
        }

        private static string Match(string value)
        {
            if (!UnitsProvider.IsValidUnits(value))
            {
                return null;
            }

            return value;
        }
    }
}
