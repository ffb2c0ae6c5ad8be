namespace Phoenix.Core.API
{
    /// <summary>
    /// The source an asset is fetched from.
    /// </summary>
    public class ContentSource
    {
    }
}
