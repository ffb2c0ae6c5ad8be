namespace Phoenix.Core
{
    /// <summary>
    /// A media item to play.
    /// </summary>
    public class MediaItem
    {
    }
}
