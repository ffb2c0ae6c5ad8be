/*
 * How a menu item is rendered: as a menu header, a partition header or an item.
 */
namespace Phoenix.Core.Menu
{
    public enum PhxMenuItemRenderMode
    {
        /// <summary>
        /// The members match PhxMenuItemType in name and order, so both enums map to 0, 1 and 2
        /// alike.
        /// </summary>
        MenuHeader,
        PartitionHeader,
        Item
    }
}
