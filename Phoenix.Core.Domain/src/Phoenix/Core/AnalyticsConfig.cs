namespace Phoenix.Core
{
    /// <summary>
    /// Configuration of an analytics provider.
    /// </summary>
    public class AnalyticsConfig
    {
    }
}
