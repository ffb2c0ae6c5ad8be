namespace Phoenix.Core
{
    /// <summary>
    /// Options of a started process.
    /// </summary>
    public enum ProcessFlags
    {
    }
}
