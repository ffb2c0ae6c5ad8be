/*
 * Single native-to-core handover hook for push notifications.
 */
namespace Phoenix.Core
{
    public interface IPhxPushNotificationAppDelegate
    {
        void NativeCoreHandover();
    }
}
