/*
 * Layout orientation, where Vertical is value 0 and the default.
 */
namespace Phoenix.Core.Theme
{
    public enum PhxViewOrientation
    {
        Vertical,
        Horizontal
    }
}
