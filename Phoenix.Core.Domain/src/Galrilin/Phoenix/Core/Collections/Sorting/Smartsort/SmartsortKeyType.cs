/*
 * Whether a smartsort key is treated as alphanumeric or numeric; Alphanumeric is the zero default.
 */
namespace Galrilin.Phoenix.Core.Collections.Sorting.Smartsort
{
    public enum SmartsortKeyType
    {
        Alphanumeric,
        Numeric
    }
}
