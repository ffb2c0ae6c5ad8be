/*
 * Generic delegate for events that pass one item of type T inside ItemEventArgs.
 */
namespace Galrilin.Phoenix.Core.Collections
{
    public delegate void ItemEventHandler<T>(object sender, ItemEventArgs<T> e);
}
