namespace Phoenix.Core
{
    /// <summary>
    /// A push notification.
    /// </summary>
    public class PushMessage
    {
    }
}
