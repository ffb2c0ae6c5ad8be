/*
 * Text alignment, where None is value 0 and the default.
 */
namespace Phoenix.Core.Theme
{
    public enum PhxTextAlignment
    {
        None,
        Left,
        Right,
        Center
    }
}
