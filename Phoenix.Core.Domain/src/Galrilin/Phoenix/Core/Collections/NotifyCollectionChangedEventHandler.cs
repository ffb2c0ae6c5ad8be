namespace Galrilin.Phoenix.Core.Collections
{
    /// <summary>
    /// Delegate type of the keyed CollectionChanged event, generic over both the key type and the
    /// value type.
    /// </summary>
    public delegate void NotifyCollectionChangedEventHandler<TKey, TValue>(object sender, NotifyCollectionChangedEventArgs<TKey, TValue> e);
}
