using System;
using System.Collections.Generic;
using System.Linq;

namespace Galmeria.Phoenix;

public static class EnumerableExtensions
{
    public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
    {
        foreach (var item in enumerable)
        {
            action(item);
        }
    }

    public static TSource[] TakeFrom<TSource>(this IEnumerable<TSource> source,
                                              int                       startIndex,
                                              int                       count)
    {
        // The result always has count slots. If the source runs out first, the trailing slots keep
        // their default value.
        TSource[] r = new TSource[count];
        int       i = 0;
        foreach (var element in source.Skip(startIndex).Take(count))
        {
            r[i++] = element;
        }

        return r;
    }

    /// <summary>
    ///     C#7 type extensions
    /// </summary>
    /// <typeparam name="TSource">Source type</typeparam>
    /// <typeparam name="TResult">Result type</typeparam>
    /// <param name="source">Elements to perform a select projection on.</param>
    /// <param name="selector">Selection function</param>
    /// <returns>
    ///     Select projection with the index of the source included.
    /// </returns>
    public static TResult[] ToSelectArray<TSource, TResult>(this IEnumerable<TSource> source,
                                                            Func<TSource, int, TResult> selector)
    {
        // The source is enumerated twice, once to size the array and once to fill it, so both
        // passes must yield the same items.
        var collections = new TResult[source.Count()];
        // Starts at -1 so the increment before use makes the first index 0.
        int i           = -1;
        foreach (var e in source)
        {
            i++;
            collections[i] = selector(e, i);
        }

        return collections;
    }

    /// <summary>
    ///     C#7 type extensions
    /// </summary>
    /// <typeparam name="TSource">Source type</typeparam>
    /// <typeparam name="TResult">Result type</typeparam>
    /// <param name="source">Elements to perform a select projection on.</param>
    /// <param name="selector">Selection function</param>
    /// <returns>
    ///     Select projection
    /// </returns>
    public static TResult[] ToSelectArray<TSource, TResult>(this IEnumerable<TSource> source,
                                                            Func<TSource, TResult> selector)
    {
        var collections = new TResult[source.Count()];
        int i           = -1;
        foreach (var e in source)
        {
            i++;
            collections[i] = selector(e);
        }

        return collections;
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate,
    /// and returns the zero-based index of the first occurrence within the entire <see cref="System.Collections.Generic.IEnumerable{T}"/>.
    /// </summary>
    /// <typeparam name="T">
    /// Value type
    /// </typeparam>
    /// <param name="source">The <see cref="System.Collections.Generic.IEnumerable{T}"/> to search.</param>
    /// <param name="startIndex">Index to start at.</param>
    /// <param name="match">The predicate that defines the conditions of the element to search for.</param>
    /// <returns>
    /// The zero-based index of the first occurrence of an element that matches the conditions defined by match, if found; otherwise, –1.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">match is null.</exception>
    public static int FindIndex<T>(this IEnumerable<T> source, int startIndex, Predicate<T> match) where T :struct
    {
        // An array is searched in place; any other sequence is copied first.
        var array = source as T[] ?? source.ToArray();
        // A startIndex at or past the end returns -1. A negative startIndex is not rejected here
        // and fails on the first ElementAt.
        if (startIndex < array.Length)
        {
            for (int i = startIndex; i < array.Length; i++)
            {
                if (match(array.ElementAt(i)))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Iterator: match runs only as the result is enumerated, and runs again on each new
    /// enumeration.
    /// </summary>
    public static IEnumerable<int> FindIndexes<T>(this T[] source, Predicate<T> match) where T : struct
    {
        for (int i = 0; i < source.Length; i++)
        {
            if (match(source[i]))
            {
                yield return i;
            }
        }
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate,
    /// and returns the zero-based index of the first occurrence within the entire <see cref="System.Collections.Generic.IEnumerable{T}"/>.
    /// </summary>
    /// <typeparam name="T">
    /// Value type
    /// </typeparam>
    /// <param name="source">The <see cref="System.Collections.Generic.IEnumerable{T}"/> to search.</param>
    /// <param name="match">The predicate that defines the conditions of the element to search for.</param>
    /// <returns>
    /// The zero-based index of the first occurrence of an element that matches the conditions
    /// defined by match, if found; otherwise, -1.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">match is null.</exception>
    public static int FindIndex<T>(this IEnumerable<T> source, Predicate<T> match) where T : struct
    {
        return FindIndex(source, 0, match);
    }

    /// <summary>
    /// Lazy: the source is copied into a list only when enumeration starts. Matches may overlap, so
    /// source 1,1,1 with pattern 1,1 yields 0 and 1. Each hit is shifted by indexReference: source
    /// 5,1,2,1,2, pattern 1,2 and indexReference 10 yield 11 and 13.
    /// </summary>
    public static IEnumerable<int> FindPatternIndexes<T>(this IEnumerable<T> source, int indexReference, params T[] pattern) where T : struct
    {
        var sList = source.ToList();
        // A pattern longer than the source yields nothing. An empty pattern matches at every
        // position from 0 to Count.
        for (int i = 0; i <= sList.Count - pattern.Length; i++)
        {
            if (sList.GetRange(i, pattern.Length).SequenceEqual(pattern))
            {
                yield return i + indexReference;
            }
        }
    }
}
