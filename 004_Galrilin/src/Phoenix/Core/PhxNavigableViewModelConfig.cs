namespace Phoenix.Core
{
    /// <summary>
    /// Configuration of a navigable view model.
    /// </summary>
    public class PhxNavigableViewModelConfig
    {
    }
}
