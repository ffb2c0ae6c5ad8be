namespace Phoenix.Core
{
    /// <summary>
    /// A stream of an asset.
    /// </summary>
    public class StreamInfo
    {
    }
}
