namespace Phoenix.Core
{
    /// <summary>
    /// Kind of analytics provider.
    /// </summary>
    public enum AnalyticsProviderType
    {
    }
}
