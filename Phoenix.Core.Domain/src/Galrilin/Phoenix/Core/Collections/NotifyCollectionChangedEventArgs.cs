using System;

namespace Galrilin.Phoenix.Core.Collections
{
    /// <summary>
    /// Data of the keyed change notification.
    /// </summary>
    public class NotifyCollectionChangedEventArgs<TKey, TValue> : EventArgs
    {
    }
}
