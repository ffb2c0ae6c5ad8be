using System;

namespace Galrilin.Phoenix.Core.Collections
{
    /// <summary>
    /// Names the item that was replaced, the one that took its place, and the position.
    /// </summary>
    public class ItemReplacedEventArgs<T> : EventArgs
    {
        public ItemReplacedEventArgs(T oldItem, T newItem, int index)
        {
            OldItem = oldItem;
            NewItem = newItem;
            Index = index;
        }

        public T OldItem { get; }

        public T NewItem { get; }

        public int Index { get; }
    }
}
