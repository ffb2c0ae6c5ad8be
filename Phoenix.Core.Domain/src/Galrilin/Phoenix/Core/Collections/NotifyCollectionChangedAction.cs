/*
 * Kinds of collection change that a change event can report; Add is the zero default.
 */
namespace Galrilin.Phoenix.Core.Collections
{
    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Reset
    }
}
