using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Utils.FastDistinct
{
    /// <summary>
    /// One node of the key tree: the branches of the next key column, and at a leaf the rows
    /// of each source that share the key values.
    /// </summary>
    public class Branch<TSource, TRow>
    {
        public ConcurrentDictionary<string, Branch<TSource, TRow>> ChildBranches { get; } = new ConcurrentDictionary<string, Branch<TSource, TRow>>();

        public ConcurrentDictionary<TSource, List<TRow>> Rows { get; } = new ConcurrentDictionary<TSource, List<TRow>>();
    }
}
