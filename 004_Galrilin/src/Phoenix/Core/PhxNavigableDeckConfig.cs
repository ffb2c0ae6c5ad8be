namespace Phoenix.Core
{
    /// <summary>
    /// Configuration of a navigable deck.
    /// </summary>
    public class PhxNavigableDeckConfig
    {
    }
}
