namespace Phoenix.Core
{
    /// <summary>
    /// A live TV channel.
    /// </summary>
    public class Channel
    {
    }
}
