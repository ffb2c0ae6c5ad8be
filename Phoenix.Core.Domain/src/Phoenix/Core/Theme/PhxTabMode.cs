/*
 * Tab mode: Scrollable, the default value 0, or Fixed.
 */
namespace Phoenix.Core.Theme
{
    public enum PhxTabMode
    {
        Scrollable,
        Fixed
    }
}
