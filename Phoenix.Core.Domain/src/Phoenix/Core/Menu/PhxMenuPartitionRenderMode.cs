/*
 * How a menu partition is rendered: as a header, the main area or an anchor.
 */
namespace Phoenix.Core.Menu
{
    public enum PhxMenuPartitionRenderMode
    {
        /// <summary>
        /// The members match PhxMenuPartitionType in name and order, so both enums use values 0 to
        /// 2.
        /// </summary>
        Header,
        Main,
        Anchor
    }
}
