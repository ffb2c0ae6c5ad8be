using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galrilin.Phoenix.Core.Utils.ExtensionMethods;

namespace Galrilin.Phoenix.Core.Collections.Sorting
{
    /// <summary>	
    /// NaturalSortComparer handles sorting of mixed alphanumeric values in a way which
    /// makes sense to most people. Other IComparer implementations sorting by a computer
    /// language's native string comparisons methods result in strings sorted in a way
    /// which most people would consider unnatural or even wrong. This comparer is intended
    /// as a replacement for Infragistics.Shared.NaturalSortComparer, which is extremely
    /// slow and fails when comparing DataGridViewCell refrences if either datum is a number.
    /// </summary>	
    public class NaturalSortComparer : IComparer, IComparer<string>, IComparer<double>, IComparer<int>, IComparer<Object>
    {
        #region Properties
        /// <summary>
        /// Specifies whether the NaturalSortComparer will parse lexical chunks to check for
        /// dates and sort them accordingly. If this property is not set to true, strings
        /// such as "15-Aug-2009" will be sorted as on a per-character basis with a -,
        /// which makes for an unnatural sorting result. The default is true.
        /// </summary>
        public bool ParseDates { get; set; }

        /// <summary>
        /// Only Descending changes results. Every other value leaves them as they are.
        /// </summary>
        public SortDirection SortDirection { get; set; }
        #endregion

        #region Lifecycle
        public NaturalSortComparer(bool parseDates)
        {
            this.ParseDates = parseDates;
        }

        /// <summary>
        /// Date parsing is on by default.
        /// </summary>
        public NaturalSortComparer()
            : this(true)
        {
        }

        #endregion

        #region Comparison methods

        /// <summary>
        /// This is the method that is the union of all other Compare() overloads.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            int result = CompareObject(x, y);
            // Every public overload applies the direction in one place, after the raw comparison.
            return GetActualCompareResult(result);
        }

        public int Compare(string x, string y)
        {
            int result = CompareString(x, y);
            return GetActualCompareResult(result);
        }

        public int Compare(double x, double y)
        {
            int result = CompareDouble(x, y);
            return GetActualCompareResult(result);
        }

        public int Compare(int x, int y)
        {
            int result = CompareInt32(x, y);
            return GetActualCompareResult(result);
        }

        #endregion

        #region Code for comparing different types (called by Compare() for correct dispatch)

        /// <summary>	
        /// This method implements our Object comparison algorithm which is essentially
        /// converting anything we get into string before natural comaparison is done.
        /// SideNote: At the beginnning of this method I thought I could perform a type
        ///           comparison like x.GetType() > y.GetType() first and so sort same
        ///           types together, but I realized this is a bad idea as we have no 
        ///           guarantees as to the sorting order of a Type object.
        /// </summary>	
        private int CompareObject(Object x, Object y)
        {
            // DBNull is checked before null. Either kind sorts before any real value, and two of
            // the same kind are equal.
            if (Convert.IsDBNull(x))
            {
                if (!Convert.IsDBNull(y))
                {
                    return -1;
                }

                return 0;
            }
            else if (Convert.IsDBNull(y))
            {
                return 1;
            }

            if (x == null)
            {
                if (y != null)
                {
                    return -1;
                }

                return 0;
            }
            else if (y == null)
            {
                return 1;
            }


            // Check to see what (derived) data type the objects are - for string
            // comparisons we need to check for strings...
            //
            string xString = x as string;
            // If either side is a string, the other side is turned into text and the two are
            // compared as strings.
            if (xString != null)
            {
                return CompareString(xString, y.ToString());
            }


            // Second, set up for the comparison by getting the y object string... 
            //
            string yString = y as string;
            if (yString != null)
            {
                return CompareString(x.ToString(), yString);
            }

            // Both are not of type System.String, check for numerics, they can be directly compared...
            int x32Int;
            int y32Int;
            // Only matching types are compared numerically here. An int paired with a double falls
            // through to the text comparison below.
            if (x is System.Int32)
            {
                x32Int = (int)x;
                if (y is System.Int32)
                {
                    y32Int = (int)y;
                    return CompareInt32(x32Int, y32Int);
                }
            }

            double xD;
            double yD;
            if (x is System.Double)
            {
                xD = (double)x;
                if (y is System.Double)
                {
                    yD = (double)y;
                    return CompareDouble(xD, yD);
                }
            }

            // Default case - neither is a string to convert to a double, convert both to
            // strings and compare the strings
            String xs = x.ToString();
            String ys = y.ToString();

            // But, first try to see if they're actually string representations of numbers
            var xStringDouble = xs.ToDoubleOrNull();
            // Values whose text parses as a number on both sides compare numerically. For example,
            // "10" sorts after "9".
            if( xStringDouble != null )
            {
                var yStringDouble = ys.ToDoubleOrNull();
                if (yStringDouble != null)
                {
                    return CompareDouble(xStringDouble.Value, yStringDouble.Value);
                }
            }

            // Ok, they're not both strings of doubles, so do the more complicated lexical
            // stuff
            return CompareString(xs, ys);
        }


        /// <summary>
        /// This method does the actual string comaparison work - it's what separates
        /// NaturalSortComparer from other IComparer implementations. One of the goals
        /// of this comparer is to move beyond simple character-based comparisons
        /// into semantic comparisons whenever possible, i.e. lexical chunks. So, for example,
        /// most comparison algorithms would sort "53?23 p.m." then "3 p.m." then "5?23 p.m."
        /// while NaturalSortComparer sorts them in the way a human would by recognizing
        /// numeric chunks and comparing them numerically. Doing so also allows us to 
        /// recognize dates imbedded in larger strings and sort them semantically instead
        /// of textually, which means dates imbedded in strings are sorted correctly.
        /// </summary>
        private int CompareString(string s1, string s2)
        {
            // A null string sorts before any other string, and two nulls are equal.
            if (s1 == null || s2 == null)
            {
                // There is no comparing null - the simple case!
                return s1 == null ? (s2 == null ? 0 : -1) : 1;
            }

            // If either string looks like a straight up number, the do a simple numeric compare.
            // We require that the strings parse to doubles first and also do not have leading zeroes
            // to avoid ambiguity such as (e.g.) 9/11/2001 parsing as 9 divided by 11/2001.
            // (There's another way around the ambiguity, and that is that System.DateTime.Compare is
            // probably faster than running both strings through double.TryParse() until ParseDates 
            // is checked later.)
            if (!HasLeadingZeroes(s1) && !HasLeadingZeroes(s2))
            {
                double sd1, sd2;
                if (double.TryParse(s1, out sd1) && double.TryParse(s2, out sd2))
                {
                    return CompareDouble(sd1, sd2);
                }
            }

            // Ok, they're not just numeric strings...
            //
            // First, handle if they're dates - compare as dates if they are. Other compare functions
            // will catch when both strings are not dates.
            if (ParseDates)
            {
                DateTime dt1, dt2;
                // When only one side parses as a date, the date sorts first. Two dates compare by
                // their time values.
                if (DateTime.TryParse(s1, out dt1))
                {
                    if (!DateTime.TryParse(s2, out dt2))
                    {
                        // string 1 is a date, string 2 is not
                        return -1;
                    }

                    return dt1.CompareTo(dt2);
                }
                else if (DateTime.TryParse(s2, out dt2))
                {
                    // string 2 is a date, string 1 is not
                    return 1;
                }
            }


            // OK, so they're not dates - they're just mixed alphanumeric strings (e.g. "abc123")
            // 
            // So, we're going to iterate over both strings and calculate a difference value
            // based on numeric content taking into account both character value and numbers.
            // The goal is (a) make sense more often than not, and (b) never cause exceptions.
            // The algorithm could certainly be improved, but it does do a decent job.
            //
            int index1 = 0;
            int index2 = 0;
            // Each pass cuts one run of digits or one run of non-digits from each string and
            // compares them. For example, "file9" vs "file10" gives "file" = "file", then 9 < 10,
            // so the result is -1.
            while (index1 < s1.Length || index2 < s2.Length)
            {
                // Handle case if all characters are used up.
                //
                if (index1 >= s1.Length)
                {
                    return -1;
                }

                if (index2 >= s2.Length)
                {
                    return 1;
                }

                char char1 = s1[index1];
                char char2 = s2[index2];
                StringBuilder chunk1 = new StringBuilder();
                StringBuilder chunk2 = new StringBuilder();

                // A chunk keeps growing while each next character is of the same kind as the
                // chunk's first character.
                while (index1 < s1.Length && (chunk1.Length == 0 || InChunk(char1, chunk1[0])))
                {
                    chunk1.Append(char1);

                    index1++;
                    if (index1 < s1.Length)
                        char1 = s1[index1];
                }

                while (index2 < s2.Length && (chunk2.Length == 0 || InChunk(char2, chunk2[0])))
                {
                    chunk2.Append(char2);

                    index2++;
                    if (index2 < s2.Length)
                        char2 = s2[index2];
                }

                // Compare the chunks. If they're both digits, then compare them as numeric
                // values to creates the sensible result (i.e. 2 comes before 3, not 7 comes
                // before 13 as in most sorts.)
                int result = 0;
                double d1, d2;
                // Digit chunks compare by their numeric value. Chunks of any other kind, or a
                // digit chunk against a text chunk, compare as culture-aware text.
                if (Char.IsDigit(chunk1[0]) && Char.IsDigit(chunk2[0])
                    && double.TryParse(chunk1.ToString(), out d1) && double.TryParse(chunk2.ToString(), out d2))
                {
                    if (d1 < d2)
                    {
                        result = -1;
                    }
                    if (d1 > d2)
                    {
                        result = 1;
                    }
                }
                else
                {
                    // NOTE: we could use System.String.CompareOrdinal() here, but the hit with the
                    // Unicode won't matter because this is a relative comparison and so will still
                    // world, and unicode comparisons are faster any way.
                    result = string.Compare(chunk1.ToString(), chunk2.ToString(), StringComparison.CurrentCulture);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // Ok, once the loop is done, there is no more difference between the strings, so just return 0
            // (i.e. the strings are equal semantically, as well as character-wise).
            //
            return 0;
        }

        private static int CompareDouble(double x, double y)
        {
            return x.CompareTo(y);
        }

        private static int CompareInt32(int x, int y)
        {
            return x.CompareTo(y);
        }

        /// <summary>
        /// A result of 0 stays 0. Any other result is negated only for Descending.
        /// </summary>
        private int GetActualCompareResult(int result)
        {
            if (result == 0 || this.SortDirection != SortDirection.Descending)
            {
                return result;
            }
            else
            {
                return result * -1;
            }
        }

        #endregion

        #region Private/Helper methods


        private enum ChunkType { Alphanumeric, Numeric }

        /// <summary>
        /// NOTE: InChunk() assumes we know that both characters arguments are
        ///       part of a valid "chunk" of a string being compared.
        /// </summary>
        private static bool InChunk(char ch, char otherCh)
        {
            ChunkType type = ChunkType.Alphanumeric;

            if (Char.IsDigit(otherCh))
            {
                type = ChunkType.Numeric;
            }

            return ((type == ChunkType.Alphanumeric) && !Char.IsDigit(ch) ||
                (type == ChunkType.Numeric) && Char.IsDigit(ch));
        }

        /// <summary>
        /// If a string has a leading zero, then we don't want to consider it a number.
        /// The reason is that in case where zero is also part of a date, then things
        /// like 9/11/2001 will parse as 9 / (11 / 2001), which is worse than treating
        /// "0" alone as a number.
        /// </summary>
        private static bool HasLeadingZeroes(string valString)
        {
            // True only for non-empty text that starts with "0", is not exactly "0", and contains
            // no ".".
            return (!string.IsNullOrEmpty(valString) && valString.StartsWith("0") && !valString.Equals("0") && !valString.Contains("."));
        }

        #endregion
    }
}
