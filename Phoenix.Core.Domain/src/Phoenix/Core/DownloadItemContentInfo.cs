namespace Phoenix.Core
{
    /// <summary>
    /// The content of a download.
    /// </summary>
    public class DownloadItemContentInfo
    {
    }
}
