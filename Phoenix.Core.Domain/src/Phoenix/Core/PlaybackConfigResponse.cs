namespace Phoenix.Core
{
    /// <summary>
    /// The playback configuration answered by the server.
    /// </summary>
    public class PlaybackConfigResponse
    {
    }
}
