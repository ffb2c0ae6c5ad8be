/*
 * String keys for push notification settings: the hub connection string and path, plus the default
 * notification channel ID and name.
 */
namespace Phoenix.Core;

public static class PhxPushNotificationConstant
{
	public const string NotificationHubConnectionStringKey = "notificationHubConnectionString";

	public const string NotificationHubPathKey = "notificationHubPath";

	public const string DefaultNotificationChannelIdKey = "defaultNotificationChannelId";

	public const string DefaultNotificationChannelNameKey = "defaultNotificationChannelName";
}
