/*
 * Event data for a replacement at an index that has not happened yet, adding a settable Cancel
 * flag.
 */
namespace Galrilin.Phoenix.Core.Collections
{
    public class ItemReplacingEventArgs<T> : ItemReplacedEventArgs<T>
    {
        public bool Cancel { get; set; }

        public ItemReplacingEventArgs(T oldItem, T newItem, int index)
            : base(oldItem, newItem, index)
        { }
    }
}
