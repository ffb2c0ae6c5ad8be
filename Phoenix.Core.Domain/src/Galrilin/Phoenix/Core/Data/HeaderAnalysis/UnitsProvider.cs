/*
 * Checks unit text against a fixed list of known unit fragments. IsValidUnits splits the text at
 * brackets, slash and asterisk and trims each piece. It accepts the text only if at least one
 * piece remains and every piece matches a list entry exactly, including case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galrilin.Phoenix.Core.Data.HeaderAnalysis
{
    public static class UnitsProvider
    {
        private const string ONE = "1";
        /// <summary>
        /// Only these characters split a unit; spaces, hyphens and dots stay inside a fragment, so
        /// "mg dL" is checked as one unknown fragment.
        /// </summary>
        private static readonly char[] _separators = new[] { '(', ')', '/', '*', '{', '}' };

        /// <summary>
        /// Lookups use default string equality, which is case-sensitive: "mL" passes and "ml" does
        /// not.
        /// </summary>
        public static IEnumerable<string> UnitFragments { get; } = new[]
       {
            "%",
            "L",
            "mL",
            "uL",
            "kg",
            "g",
            "mg",
            "ng",
            "ug",
            "pg",
            "fg",
            "m2",
            "cm",
            "mm",
            "mm_Hg",
            "mol",
            "mmol",
            "nmol",
            "umol",
            "pmol",
            "IU",
            "mIU",
            "uIU",
            "hr",
            "h",
            "day",
            "min",
            "y",
            "year",
            ONE,
            "RATIO",
            "h2",
            "hour",
            "d",
            "minute",
            "mo",
            "month",
            "s",
            "sec",
            "second",
            "week",
            "wk",
            "yr"
        };

        /// <summary>
        /// A unit is valid when every fragment between the separators is a known fragment, so
        /// "ng/mL" and "1/h" pass and an empty text does not.
        /// </summary>
        public static bool IsValidUnits(string units)
        {
            // Null or blank text is rejected here, before Split, which could not run on null.
            if (string.IsNullOrWhiteSpace(units))
            {
                return false;
            }

            // Example: "(mmol/L)*day" splits into "mmol", "L" and "day", all known, so the text
            // passes. "()" leaves no pieces and fails the length check.
            string[] fragments = units.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
            return fragments.Length > 0 && fragments.All(fragment => UnitFragments.Contains(fragment.Trim()));
        }
    }
}
