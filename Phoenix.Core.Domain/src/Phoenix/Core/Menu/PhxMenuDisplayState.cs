/*
 * Two display states for a menu, collapsed or expanded.
 */
namespace Phoenix.Core.Menu
{
    public enum PhxMenuDisplayState
    {
        /// <summary>
        /// Collapsed is value 0, so it is the default for an unset field of this type.
        /// </summary>
        Collapsed,
        Expanded
    }
}
