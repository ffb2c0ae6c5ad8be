/*
 * Generic sender-and-arguments delegate for events that carry a CollectionClearedEventArgs of T.
 */
namespace Galrilin.Phoenix.Core.Collections
{
    public delegate void CollectionClearedEventHandler<T>(object sender, CollectionClearedEventArgs<T> e);
}
