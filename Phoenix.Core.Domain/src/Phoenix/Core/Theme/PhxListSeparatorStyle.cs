/*
 * Separator style for lists: Custom, the default value 0, or System.
 */
namespace Phoenix.Core.Theme
{
    public enum PhxListSeparatorStyle
    {
        Custom,
        System
    }
}
