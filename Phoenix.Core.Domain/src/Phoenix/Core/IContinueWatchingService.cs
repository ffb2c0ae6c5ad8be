namespace Phoenix.Core
{
    /// <summary>
    /// Keeps the assets the user has started to watch.
    /// </summary>
    public interface IContinueWatchingService
    {
    }
}
