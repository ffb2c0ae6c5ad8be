namespace Phoenix.Core
{
    /// <summary>
    /// A view model that can be navigated to.
    /// </summary>
    public class NavigableViewModel
    {
    }
}
