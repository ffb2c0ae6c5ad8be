namespace Phoenix.Core
{
    /// <summary>
    /// An item of a menu.
    /// </summary>
    public class MenuItem
    {
    }
}
