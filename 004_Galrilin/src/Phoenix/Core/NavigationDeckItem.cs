namespace Phoenix.Core
{
    /// <summary>
    /// An item of a navigation deck.
    /// </summary>
    public class NavigationDeckItem
    {
    }
}
