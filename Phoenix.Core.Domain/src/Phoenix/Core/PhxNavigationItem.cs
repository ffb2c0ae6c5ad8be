namespace Phoenix.Core
{
    /// <summary>
    /// An item of the navigation.
    /// </summary>
    public class PhxNavigationItem
    {
    }
}
