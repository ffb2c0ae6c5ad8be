namespace Phoenix.Core
{
    /// <summary>
    /// An image of an asset.
    /// </summary>
    public class ImageInfo
    {
    }
}
