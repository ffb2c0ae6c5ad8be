namespace Phoenix.Core
{
    /// <summary>
    /// A service that takes its configuration from the application settings.
    /// </summary>
    public interface IPhxConfigurableService
    {
    }
}
