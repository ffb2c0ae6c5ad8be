/*
 * Kind of menu entry: menu header, partition header or ordinary item.
 */
namespace Phoenix.Core.Menu
{
    public enum PhxMenuItemType
    {
        /// <summary>
        /// MenuHeader is value 0 and the default; Item is 2.
        /// </summary>
        MenuHeader,
        PartitionHeader,
        Item,
    }
}
