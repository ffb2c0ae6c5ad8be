namespace Phoenix.Core
{
    /// <summary>
    /// Content type of an HTTP body.
    /// </summary>
    public enum HttpContentType
    {
    }
}
