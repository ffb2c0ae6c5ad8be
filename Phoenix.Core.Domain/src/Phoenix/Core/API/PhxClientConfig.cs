namespace Phoenix.Core.API
{
    /// <summary>
    /// Client configuration from the server.
    /// </summary>
    public class PhxClientConfig
    {
    }
}
