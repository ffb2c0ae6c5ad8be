using System;

namespace Galrilin.Phoenix.Core.Collections
{
    /// <summary>
    /// Names the single item that was added or removed, and its position.
    /// </summary>
    public class ItemEventArgs<T> : EventArgs
    {
        public ItemEventArgs(T item, int index)
        {
            Item = item;
            Index = index;
        }

        public T Item { get; }

        public int Index { get; }
    }
}
