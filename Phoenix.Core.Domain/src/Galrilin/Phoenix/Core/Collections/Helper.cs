/*
 * Lazily walks a tree of objects, using a function that returns each node's children, and yields
 * every descendant but not the root itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Linq.Expressions;

namespace Galrilin.Phoenix.Core.Collections
{
    public static class Helper
    {
        public static IEnumerable<T> Descendants<T>(this T rootObject,
                                                    Func<T, IEnumerable<T>> children)
        {
            if (rootObject == null)
                yield break;

            var subItems = children(rootObject);
            if (subItems != null)
            {
                foreach (var item in subItems)
                {
                    if (item == null)
                        continue;

                    // The walk is depth-first: each child comes before its own descendants, and
                    // those come before its next sibling. A null child list and null items are
                    // skipped.
                    yield return item;
                    foreach (var e in item.Descendants<T>(children))
                        yield return e;
                }
            }
        }
    }
}
