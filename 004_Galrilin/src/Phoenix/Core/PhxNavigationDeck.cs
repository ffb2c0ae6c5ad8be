namespace Phoenix.Core
{
    /// <summary>
    /// A deck of the navigation.
    /// </summary>
    public class PhxNavigationDeck
    {
    }
}
