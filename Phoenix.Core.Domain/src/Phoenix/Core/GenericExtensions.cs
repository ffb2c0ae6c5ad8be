/*
 * Null-aware comparisons for nullable structs and a bounds check for arrays. Both CompareTo
 * overloads order a missing value before any present value and treat two missing values as equal.
 * When both values are present, they defer to the type's own CompareTo or to the supplied
 * comparer.
 */
using System;
using System.Collections.Generic;

namespace Phoenix.Core
{
    public static class GenericExtensions
    {
        public static int CompareTo<T>(this Nullable<T> nullable, Nullable<T> other) where T : struct, IComparable<T>
        {
            if (nullable.HasValue)
            {
                if (other.HasValue)
                {
                    return nullable.Value.CompareTo(other.Value);
                }
                // For example, 5 compared with null gives 1, null compared with 5 gives -1, and
                // null compared with null gives 0.
                return 1;
            }
            else if (other.HasValue)
                return -1;
            else
                return 0;
        }

        public static int CompareTo<T>(this Nullable<T> nullable, Nullable<T> other, IComparer<T> comparer) where T : struct
        {
            if (nullable.HasValue)
            {
                if (other.HasValue)
                {
                    return comparer.Compare(nullable.Value, other.Value);
                }
                return 1;
            }
            else if (other.HasValue)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// False for a null array and for any index outside 0..Length-1; for a 3-element array,
        /// only 0, 1 and 2 pass.
        /// </summary>
        public static bool IsValidIndex<T>(this T[] array, int index) => (array != null && index >= 0 && index < array.Length);
    }
}
