/*
 * Extends the plugin's push handler with a callback for an opened notification and the user's
 * action.
 */
using Plugin.AzurePushNotification.Abstractions;

namespace Phoenix.Core
{
    public interface IPhxPushNotificationHandler : IPushNotificationHandler
    {
        void OnOpened(NotificationResponse response, NotificationUserAction action);
    }
}
