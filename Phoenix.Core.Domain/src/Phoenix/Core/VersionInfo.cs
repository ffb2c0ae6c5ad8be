namespace Phoenix.Core
{
    /// <summary>
    /// Version of the application.
    /// </summary>
    public class VersionInfo
    {
    }
}
