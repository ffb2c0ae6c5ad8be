namespace Galrilin.Phoenix.Core.Collections
{
    /// <summary>
    /// Keyed variant of change notification, reporting both key and value types.
    /// </summary>
    public interface INotifyCollectionChanged<TKey, TValue>
    {
        /// <summary>
        ///     Occurs when the collection changes
        /// </summary>
        event NotifyCollectionChangedEventHandler<TKey, TValue> CollectionChanged;
    }
}
