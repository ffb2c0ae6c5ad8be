/*
 * Generic delegate for events that pass an ItemReplacedEventArgs of T.
 */
namespace Galrilin.Phoenix.Core.Collections
{
    public delegate void ItemReplacedEventHandler<T>(object sender, ItemReplacedEventArgs<T> e);
}
