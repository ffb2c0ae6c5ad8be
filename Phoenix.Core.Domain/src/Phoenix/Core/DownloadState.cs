namespace Phoenix.Core
{
    /// <summary>
    /// State of a download.
    /// </summary>
    public enum DownloadState
    {
    }
}
