/*
 * Sort orders; None comes last, so Ascending is the zero default.
 */
namespace Galrilin.Phoenix.Core.Collections
{
    public enum SortDirection
    {
        Ascending,
        Descending,
        None
    }
}
