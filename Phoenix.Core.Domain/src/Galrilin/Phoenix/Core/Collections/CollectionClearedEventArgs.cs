using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Collections
{
    /// <summary>
    /// Holds the items that a clear removed.
    /// </summary>
    public class CollectionClearedEventArgs<T> : EventArgs
    {
        public CollectionClearedEventArgs(IList<T> clearedItems)
        {
            ClearedItems = clearedItems;
        }

        public IList<T> ClearedItems { get; }
    }
}
