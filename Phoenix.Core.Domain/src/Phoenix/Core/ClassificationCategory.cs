namespace Phoenix.Core
{
    /// <summary>
    /// Content classification, used as parental level.
    /// </summary>
    public enum ClassificationCategory
    {
    }
}
