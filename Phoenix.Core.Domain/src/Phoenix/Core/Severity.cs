namespace Phoenix.Core
{
    /// <summary>
    /// Severity of a log line.
    /// </summary>
    public enum Severity
    {
        Info,
        Error,
        Exception
    }
}
