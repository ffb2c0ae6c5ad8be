namespace Phoenix.Core
{
    /// <summary>
    /// The period in which a download may be kept.
    /// </summary>
    public class DownloadWindow
    {
    }
}
