namespace Phoenix.Core
{
    /// <summary>
    /// A service that follows the life cycle of the application.
    /// </summary>
    public interface IApplicationLifecycleCallbacks
    {
    }
}
