namespace Phoenix.Core
{
    /// <summary>
    /// Kind of network connection.
    /// </summary>
    public enum ConnectionType
    {
    }
}
