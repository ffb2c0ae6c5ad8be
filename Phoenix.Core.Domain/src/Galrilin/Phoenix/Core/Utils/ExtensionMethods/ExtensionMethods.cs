using System;
using System.Globalization;
namespace Galrilin.Phoenix.Core.Utils.ExtensionMethods
{
    public static class NullValues
    {
        /// <summary>
        /// Standard IsNull
        /// </summary>
        public static Boolean IsNull(this object value)
        {
            return (value == null);
        }

        /// <summary>
        /// Check for DBNull.
        /// </summary>
        public static bool IsDBNull(this object value)
        {
            return ( Convert.IsDBNull(value) );
        }


    }
    /// <summary>
    /// Tolerant conversions that parse with the current culture and fall back to a default instead
    /// of throwing.
    /// </summary>
    public static class Numbers
    {


            /// <summary>
            /// Ensures that we're always getting a double
            /// </summary>
            public static double ToDouble(this string value, NumberStyles styles = NumberStyles.Any)
            {
                double result;
                // A failed parse leaves result at 0, so "abc" and "0" both return 0.
                double.TryParse(value, styles, CultureInfo.CurrentCulture, out result);
                return result;
            }

            /// <summary>
            /// Ensures that we're always getting a double
            /// </summary>
            public static double ToDouble(this object value, NumberStyles styles = NumberStyles.Any)
            {
                if (value == null)
                    return 0;

                // Goes through ToString, so a double round-trips through text in the current
                // culture.
                return value.ToString().ToDouble(styles);
            }

            /// <summary>
            /// Ensures that we're always getting a double, or a null.
            /// Typically used on nullable fields
            /// </summary>
            public static double? ToDoubleOrNull(this object value)
            {
                double result;
                return ((double.TryParse(value?.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out result)) ? (double?)result : (double?)null);
            }

            /// <summary>
            /// Ensures that we only get a double, or a NaN if the cast fails. 
            /// </summary>
            public static double ToDoubleOrNaN(this object value, NumberStyles styles = NumberStyles.Any)
            {
                double result;
                // Null becomes a null string, which TryParse rejects, giving NaN.
                return ((double.TryParse(value?.ToString(), styles, CultureInfo.CurrentCulture, out result)) ? result : double.NaN);
            }
            
            /// <summary>
            /// Determines whether or not this value is NaN
            /// </summary>
            public static bool IsNaN(this object value)
            {
                // Non-numeric text counts as NaN here, not only the double NaN value.
                double result = value.ToDoubleOrNaN();
                return double.IsNaN(result);
            }

            /// <summary>
            /// Checks whether the value is not null and parses as a double
            /// </summary>
            public static bool IsDouble(this object value)
            {               
                return ( value != null && value.ToString().IsDouble() );
            }

            public static bool IsDouble(this string value, NumberStyles styles = NumberStyles.Any)
            {
                double result;
                return double.TryParse(value, styles, CultureInfo.CurrentCulture, out result);
            }

            public static bool IsDouble(this double value)
            {
                // Resolves to the object overload, which re-parses the value as text; infinity
                // still counts as a double.
                return (!value.IsNaN());
            }

            /// <summary>
            /// Helper method to avoid language reference to System namespace
            /// </summary>
            public static bool IsPositiveInfinity(this Double value)
            {
                return (Double.IsPositiveInfinity(value));
            }

            public static bool IsNumeric(this string value)
            {
                return value.IsDouble(NumberStyles.Any);
            }
            public static bool IsNumeric(this object value)
            {
                if (value == null)
                {
                    return false;
                }
                return value.ToString().IsNumeric();
            }

            public static bool IsInteger(this string value)
            {
                int result;
                // Decimal points or values beyond Int32 range fail, e.g. "2.5" returns false.
                return Int32.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result);
            }

            public static bool IsInteger(this object value)
            {
                if (value == null)
                {
                    return false;
                }
                return value.ToString().IsInteger();
            }

            public static int ToInteger(this string value)
            {
                int result;
                // A failed parse, including overflow, returns 0.
                Int32.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result);
                return result;
            }

            public static int ToInteger(this object value)
            {
                if (value == null)
                    return 0;

                return value.ToString().ToInteger();
            }

            /// <summary>
            /// Ensures that we're always getting an integer, or a null.
            /// Typically used on nullable fields
            /// </summary>
            public static int? ToIntegerOrNull(this object value)
            {
                int result;
                return ((int.TryParse(value?.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out result)) ? (int?)result : (int?)null);
            }

    }

    public static class SignificantDigitsExtensions
    {
        /// <summary>
        /// Rounds to the given count of significant digits, e.g. 12345 with 2 digits: scale 10^5,
        /// 0.12345 rounds to 0.12, result 12000.
        /// </summary>
        public static Double SignificantDigits(this Double value, int digits)
        {
            // Log10 of zero is negative infinity, so zero must be handled before scaling.
            if (value == 0.0f) return 0.0f;
            // Decimal math avoids binary rounding noise; values, NaN or infinities outside decimal
            // range throw OverflowException on the casts.
            decimal scale = (decimal)System.Math.Pow(10.0, System.Math.Floor(System.Math.Log10(System.Math.Abs(value))) + 1);
            return (Double)(scale * System.Math.Round((decimal)value / scale, digits));
        }
    }

}
