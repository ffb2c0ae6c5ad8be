/*
 * Kind of menu partition: header, main or anchor, with Header as the default value 0.
 */
namespace Phoenix.Core.Menu
{
    public enum PhxMenuPartitionType
    {
        Header,
        Main,
        Anchor
    }
}
