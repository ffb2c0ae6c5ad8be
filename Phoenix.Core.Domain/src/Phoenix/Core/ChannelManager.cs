namespace Phoenix.Core
{
    /// <summary>
    /// Keeps the channel list.
    /// </summary>
    public class ChannelManager
    {
    }
}
