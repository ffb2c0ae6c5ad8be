namespace Phoenix.Core
{
    /// <summary>
    /// A downloaded asset.
    /// </summary>
    public class DownloadItem
    {
    }
}
