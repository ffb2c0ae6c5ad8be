namespace Phoenix.Core
{
    /// <summary>
    /// An operation of the download flow.
    /// </summary>
    public class DownloadFlowOperation
    {
    }
}
