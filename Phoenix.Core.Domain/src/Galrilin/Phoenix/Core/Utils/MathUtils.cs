using System;
using System.Collections.Generic;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Utils
{
    public static partial class MathUtils
    {
        /// <summary>
        /// FDA uses 11 digits to compare some of its values, however all values are evaluated 
        /// with 14 digits before rounding them to 11 for comparing to FDA
        /// </summary>
        public const int DefaultPrecisionForAlmostEqualComparison = 14;

        /// <summary>
        /// Rotates about the rectangle's top-left corner. The angle is in degrees, and each corner
        /// is truncated to int, so small rectangles can lose a pixel.
        /// </summary>
        public static RotatedRectangle RotateRectangle(Rectangle rect, double angle)
        {
            // Degrees to radians, for example 90 becomes about 1.5708.
            angle = (angle*Math.PI)/180;

            RotatedRectangle rotatedRect = new RotatedRectangle();

            rotatedRect.Point1 = new Point(rect.X, rect.Y);

            Point vector = new Point(rect.Width, 0);
            // With y pointing down, a positive angle turns the width edge upward on screen. For
            // width 10 at 90 degrees this corner becomes (X, Y - 10).
            Point rotatedVector = new Point(
                (int) (rotatedRect.Point1.X + vector.X*Math.Cos(angle) + vector.Y*Math.Sin(angle)),
                (int) (rotatedRect.Point1.Y + vector.Y*Math.Cos(angle) - vector.X*Math.Sin(angle)));
            rotatedRect.Point2 = rotatedVector;

            vector = new Point(rect.Width, rect.Height);
            rotatedVector = new Point(
                (int) (rotatedRect.Point1.X + vector.X*Math.Cos(angle) + vector.Y*Math.Sin(angle)),
                (int) (rotatedRect.Point1.Y + vector.Y*Math.Cos(angle) - vector.X*Math.Sin(angle)));
            rotatedRect.Point3 = rotatedVector;

            vector = new Point(0, rect.Height);
            rotatedVector = new Point(
                (int) (rotatedRect.Point1.X + vector.X*Math.Cos(angle) + vector.Y*Math.Sin(angle)),
                (int) (rotatedRect.Point1.Y + vector.Y*Math.Cos(angle) - vector.X*Math.Sin(angle)));
            rotatedRect.Point4 = rotatedVector;

            return rotatedRect;
        }

        /// <summary>
        /// Ray-casting (crossing-number) test. It counts how many polygon edges a ray cast toward
        /// +X crosses; an odd count means the point is inside.
        /// </summary>
        public static bool IsPointInsideRectangle(Point point, RotatedRectangle rectangle)
        {
            int nCross = 0;
            Point p1 = rectangle.Point1;
            for (int i = 1; i <= 4; i++)
            {
                // i runs from 1 to 4, so the last edge wraps from Point4 back to Point1 through
                // index 0.
                Point p2 = rectangle[(i)%4];
                // The half-open range on Y (strictly above the lower end, at or below the upper
                // end) keeps a vertex from being counted twice. Horizontal edges are skipped,
                // which also avoids dividing by zero below.
                if (point.Y > Math.Min(p1.Y, p2.Y) && point.Y <= Math.Max(p1.Y, p2.Y) && point.X <= Math.Max(p1.X, p2.X) &&
                    p1.Y != p2.Y)
                {
                    // Uses integer arithmetic until the final addition, so the X where the edge
                    // meets the ray is truncated toward zero.
                    double xinters = (point.Y - p1.Y)*(p2.X - p1.X)/(p2.Y - p1.Y) + p1.X;
                    if (p1.X == p2.X || point.X <= xinters)
                        nCross++;
                }
                p1 = p2;
            }

            // An odd number of crossings means the point is inside; zero or any even number means
            // it is outside.
            if (nCross%2 != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns Standard Deviation
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        static public double StandardDeviation(List<double> values)
        {
            double stdev = Double.NaN;

            // Sample standard deviation with N - 1 in the denominator. It is NaN for an empty list
            // and 0 for a single value. For {2, 4}: sumX 6, sumXX 20, (20 - 36/2)/1 = 2, so the
            // result is sqrt(2), about 1.414.
            if (values.Count > 1)
            {
                double sumX = 0;
                double sumXX = 0;
                double N = values.Count;

                values.ForEach(delegate(Double value)
                                   {
                                       sumX += value;
                                       sumXX += value*value;
                                   });

                // The one-pass formula can come out slightly negative for nearly identical large
                // values, and then Math.Sqrt returns NaN.
                stdev = Math.Sqrt((sumXX - (sumX*sumX)/N)/(N - 1));
            }
            else if (values.Count == 1)
            {
                stdev = 0;
            }

            return stdev;
        }

        /// <summary>
        /// Returns Arithmetic Mean (Average)
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        static public double Mean(List<double> values)
        {
            // An empty list gives NaN rather than throwing.
            double mean = Double.NaN;

            if (values.Count > 0)
            {
                mean = 0;
                values.ForEach(delegate(Double value)
                                   {
                                       mean += value;
                                   });

                mean /= values.Count;
            }

            return mean;
        }

        /// <summary>
        /// This method converts IBM numbers (big endian byte order)to IEEE double conforming the data representation
        /// rules. Moss format is followed as mentioned in the SAS docs to be consistent.
        /// </summary>
        /// <param name="bytes">byte number of length equal to the IBM double precision number(8 byte)</param>
        /// <returns> IEEE double precision number</returns>
        public static double IbmToIeeeDouble(Byte[] bytes)
        {
            // The result is assembled from bits. It always treats the input as 8 big-endian bytes,
            // and a shorter array is read as though left-aligned.
            double ieee = Double.NaN;

            // Missing input counts as the missing-value pattern and returns NaN.
            if (IbmNumberIsNan(bytes))
                return ieee;

            Int64 Abits = 0;
            for (var i = 0; i < bytes.Length; i++)
                Abits |= ((Int64) bytes[i]) << ((8 - i - 1)*8);
            var sign = (Int16) (((UInt64) Abits & 0x8000000000000000UL) >> 63);
            var exponent = (Int64) (Abits & 0x7f00000000000000L);
            Int64 fraction = Abits & 0x00ffffffffffffffL;
            // The IBM exponent is a 7-bit power of 16 biased by 64.
            Int64 newExponent = (exponent >> 56) - 64;
            Int64 newFraction = 0;
            var fracBitsShifted = 0;

            Int64 tmpFraction = fraction;

            // Normalises the hexadecimal fraction to a binary one by shifting until the top
            // fraction bit is set. Each shift lowers the binary exponent by one.
            while (tmpFraction != 0 && (tmpFraction & 0x0080000000000000) == 0)
            {
                fracBitsShifted++;
                tmpFraction = (tmpFraction & 0x00ffffffffffffff) << 1;
            }

            // Stays false only for a zero fraction, in which case all bits stay zero and the
            // result is 0.0 (or -0.0 when the sign bit is set).
            if ((tmpFraction & 0x0080000000000000) != 0)
            {
                fracBitsShifted++;
                // Drops the now-implicit leading 1 and moves the 56-bit fraction down to IEEE's 52
                // bits.
                tmpFraction = (tmpFraction & 0x007fffffffffffff) << 1;
                tmpFraction = tmpFraction >> 4;
                // A base-16 exponent times 4 gives the base-2 exponent, and 1023 is the IEEE
                // double bias.
                newExponent = newExponent*4 - fracBitsShifted;
                newFraction = newExponent + 1023;
                newFraction = newFraction << 52;
                newFraction = newFraction | tmpFraction;           
            }

            ieee = BitConverter.Int64BitsToDouble(newFraction);
            // The sign is applied last by negation rather than by setting the IEEE sign bit.
            if (sign > 0)
                ieee = -ieee;
            return ieee;
        }

        public static bool IbmNumberIsNan(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return true;

            // Only 0x2E followed by all zero bytes counts as missing; any other byte pattern is
            // converted as a number.
            if (bytes[0] != 0x2e)
                return false;
            
            for (int i = 1; i < bytes.Length; i++)
            {
                if (bytes[i] != 0x00)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// This function converts IEEE double to IBM number, conforming the data representation
        /// rules to SAS. Moss format is followed as mentioned in the SAS docs.
        /// </summary>
        /// <param name="ieee">IEEE double</param>
        /// <returns>IBM number in big endian byte order</returns>
        public static double IeeeToIbmDouble(double ieee)
        {
            // Passes the bytes of the double in machine byte order (little-endian on x86) to an
            // overload that takes bytes.
            return IeeeToIbmDouble(System.BitConverter.GetBytes(ieee));
        }

        /// <summary>
        /// Get the significant digits by ultimately rounding to the precision specified. For instance. if the precision is set to 3
        /// calling this method would convert the input 0.123456 to 0.123. This method adjusts for having 3 digits after the decimal point
        /// excluding zeros on the left of decimal point.
        /// For precision zero, the value passed is returned as is.
        /// For instance if the precision is 3:
        /// '0.12345' would return '0.123'
        /// '45.45' would return '45.450'
        /// '0.004567' would return '0.00457'
        /// '45.456' would return '45.456'
        /// '45.4567' would return '45.457'
        /// '45.4561' would return '45.456'
        /// '45.94567' would return '45.946'
        /// '0.88' would return '0.880'
        /// '-0.88' would return '-0.880'
        /// '-0.00088' would return '-0.000880'
        /// '1.23456E-02' would return '0.012345'
        /// '1.23856E-02' would return '0.012390'
        /// '-1.23456E-02' would return '-0.012345'
        /// </summary>
        public static string GetSignificantDigits(string value, int precision)
        {
            // Zero precision returns the input unchanged, including text that does not parse.
            if (precision == 0)
                return value;

            double num;
            // Parsing uses the current culture, so decimal separators follow the thread's locale.
            if (!Double.TryParse(value, out num))
            {
                return value;
            }

            if (Double.IsPositiveInfinity(num) || Double.IsNegativeInfinity(num))
                return value;

            // NaN gives an empty string, so two NaN inputs still compare equal in AlmostEqual.
            if (Double.IsNaN(num))
                return String.Empty;

            string exponentPart = string.Empty;
            // Reformatted with the default "G" format, so the digits come from the parsed double
            // rather than the caller's text. Values from about 1E15 upward come back in exponent
            // form.
            value = num.ToString();
            // The mantissa alone is rounded and the exponent text is added back unchanged. That is
            // why 1.23456E-02 at precision 3 gives the mantissa 1.23 followed by E-02.
            if (value.Contains("E-"))
            {
                exponentPart = value.Substring(value.IndexOf("E-"));
                value = value.Substring(0, value.IndexOf("E-"));
            }
            else if (value.Contains("E+"))
            {
                exponentPart = value.Substring(value.IndexOf("E+"));
                value = value.Substring(0, value.IndexOf("E+"));
            }

            value = value.Trim();

            bool isNegative = false;
            if (value.StartsWith("-"))
            {
                // take into account for the negative sign, so remove the negative sign
                // and remember the negation and set it back at the end
                value = value.Substring(1);
                isNegative = true;
            }
            
            //Now remove all preceding zeroes, so, 000.78 becomes .78
            while (value.Length > 1 && value.Substring(0, 1).Equals("0"))
            {
                //We remove the zero if it is the first digit. So, 00.789 will become
                //0.789 in this iteration, and then only .789 in the next iteration
                value = value.Substring(1);
            }

            //Walk through the digits seeing where we are in relation to the implied decimal
            int decimalPlace = value.IndexOf('.');
            string beforeDecimalPlace = "";
            string afterDecimalPlace = "";
            if (decimalPlace == 0)
            {
                afterDecimalPlace = value.Substring(decimalPlace + 1);
            }
            else if (decimalPlace == -1)
            {
                beforeDecimalPlace = value;
            }
            else
            {
                beforeDecimalPlace = value.Substring(0, decimalPlace);
                afterDecimalPlace = value.Substring(decimalPlace + 1);
            }
            string wholeValue = beforeDecimalPlace + afterDecimalPlace; // moving decimal point
            int firstSignificantDigitPlace = 0;
            if (decimalPlace > -1)
            {
                // Zeros just after the decimal point are not significant when nothing but 0 comes
                // before it. For 0.004567, firstSignificantDigitPlace becomes 2.
                if (beforeDecimalPlace.Equals("") || beforeDecimalPlace.Equals("0"))
                {
                    //This loop identifies any zeroes to the right of the decimal point.
                    while (afterDecimalPlace.Substring(firstSignificantDigitPlace, 1).Equals("0"))
                    {
                        firstSignificantDigitPlace++;
                    }
                }
            }

            //Drop remaining extra digits, leaving number of places requested
            string result = wholeValue.Length < (firstSignificantDigitPlace + precision)
                                ? wholeValue.Substring(firstSignificantDigitPlace)
                                : wholeValue.Substring(firstSignificantDigitPlace, precision);

            //Find rounding digit. Just to make it clear about this - fourth = fourth digit after first significant digit to be rounded
            int fourth = 0;
            if (wholeValue.Length > (precision + firstSignificantDigitPlace))
            {
                // The digit just after the kept digits decides rounding, half up on magnitude. The
                // sign was removed earlier, so -0.5 rounds away from zero.
                fourth = int.Parse(wholeValue.Substring(result.Length + firstSignificantDigitPlace, 1));
            }

            //find if extra rounding refers to a whole number moved out
            int decimalPlaceAdjust = 0;
            //Round if 5 or more
            if (fourth >= 5)
            {
                int originalLength = result.Length;
                // Rounding is done as an integer increment on the kept digits. Precisions up to 18
                // fit in Int64.
                long x1 = Int64.Parse(result);
                x1 = x1 + 1;
                result = x1.ToString();
                // A carry lengthens the digit string, for example 999 becomes 1000. The decimal
                // point then moves right one place and the last digit is dropped to keep the
                // precision.
                if (result.Length > originalLength)
                {
                    if (decimalPlace > -1)
                    {
                        decimalPlace++;
                        result = result.Substring(0, result.Length - 1);
                    }
                    else
                    {
                        decimalPlaceAdjust = 1;
                    }
                }
            }

            //need to pad with zeroes?
            int padding = 0;
            // Zero padding restores whole digits that were cut off (12345 at precision 3 gives
            // 12300). Otherwise it fills out short values to the full precision, so 0.88 becomes
            // 0.880.
            if (result.Length < decimalPlace)
            {
                padding = decimalPlace - result.Length;
            }
            else if (result.Length < precision)
            {
                padding = precision - result.Length;
            }
            else if (decimalPlace == -1 && precision < beforeDecimalPlace.Length)
            {
                padding = beforeDecimalPlace.Length - precision;
            }

            for (int d = 0; d < padding; d++)
            {
                result = result + "0";
            }

            // Restores the leading zeros after the point that were skipped before counting
            // significant digits.
            for (int c = 0; c < firstSignificantDigitPlace; c++)
            {
                result = "0" + result;
            }

            //fix chop on whole values
            if (decimalPlace == -1 && result.Length > wholeValue.Length)
            {
                decimalPlace = wholeValue.Length + decimalPlaceAdjust;
            }

            //put back the decimal that was removed above.........
            //UNLESSit is the last digit, then we just leave it out (serves as flag)
            if (decimalPlace > -1 && decimalPlace < result.Length)
                result = result.Substring(0, decimalPlace) + "." + result.Substring(decimalPlace);

            //Now remove all preceding zeroes, so, 000.78 becomes .78
            while (result.Length > 1 && result.Substring(0, 1).Equals("0"))
            {
                //We remove the zero if it is the first digit. So, 00.789 will become
                //0.789 in this iteration, and then only .789 in the next iteration
                result = result.Substring(1);
            }

            if (result.StartsWith("."))
            {
                result = "0" + result;
            }
            //put back the negative sign
            if (isNegative)
            {
                result = "-" + result;
            }
            //put back the exponent part
            if (exponentPart != string.Empty)
            {
                result = result + exponentPart;
            }

            return result;
        }

        /// <summary>
        /// Returns if the object1 is almost equal to object2. The comparison is only done on the first 14(default precision) significant digits.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool AlmostEqual(object obj1, object obj2)
        {
            // Non-numeric input, including text in parentheses, is never almost-equal, even to
            // identical text. A null argument throws.
            return (TypeUtils.IsNumeric(obj1.ToString()) && TypeUtils.IsNumeric(obj2.ToString())) 
                            ? 
                            AlmostEqual(obj1.ToString(), obj2.ToString(), DefaultPrecisionForAlmostEqualComparison) 
                            : 
                            false;
        }

        /// <summary>
        /// Returns if the value1 is almost equal to the value2. The comparison is only done on the first precision significant digits.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static bool AlmostEqual(string value1, string value2, int precision)
        {
            // The comparison is on the rounded text, so 0.1 and 0.10 compare equal after padding,
            // but values that round across a carry boundary can compare as different.
            var closerValue1 = GetSignificantDigits(value1, precision);
            var closerValue2 = GetSignificantDigits(value2, precision);
            
            return closerValue1.Equals(closerValue2);
        }

        /// <summary>
        /// This method finds and returns the significant digits in the value, if it is a numeric -- so, we chop right off after some digits, precisely 14.
        /// Otherwise, it returns null.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Returns the value with significant digits, else returns null.</returns>
        public static string GetSignificantDigitsForAlmostEqualComparison(object value)
        {
            // Returns null rather than throwing for null or non-numeric input.
            string stringValue = value != null ? value.ToString() : null;
            if(stringValue == null || !TypeUtils.IsNumeric(stringValue))
            {
                return null;
            }
            return GetSignificantDigits(stringValue, DefaultPrecisionForAlmostEqualComparison);
        }

        /// <summary>
        /// Returns true if the two doubles are equal to each other up to the specified epsilon value; false otherwise
        /// Two values are said to be equal if Abs(value1 - value2) &lt;= epsilon. The default value for epsilon is double.Epsilon
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="epsilon"></param>
        /// <returns></returns>
        public static bool AreDoublesEqual(double value1, double value2, double epsilon = double.Epsilon)
        {
            // if both the numbers are not valid doubles, we can't call subtract, so we check for valid doubles first
            if (double.IsNaN(value1) == false && double.IsNaN(value2) == false)
            {
                return Math.Abs(value1 - value2) <= epsilon;
            }
            else
            {
                // only way the two numbers are equal is if both of them are NaNs
                return double.IsNaN(value1) && double.IsNaN(value2);
            }
        }
    }
}
