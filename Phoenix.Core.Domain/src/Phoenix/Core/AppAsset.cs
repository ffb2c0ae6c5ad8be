namespace Phoenix.Core
{
    /// <summary>
    /// An asset of the launcher application.
    /// </summary>
    public class AppAsset
    {
    }
}
