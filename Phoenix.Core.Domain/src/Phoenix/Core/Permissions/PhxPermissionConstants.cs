/*
 * String keys naming three permissions: notification, ad tracking and post notifications, each
 * written in camelCase.
 */
namespace Phoenix.Core.Permissions
{
    public static class PhxPermissionConstants
    {        
        public const string NotificationPermission = "notificationPermission";     
        public const string AdTrackingPermission = "adTrackingPermission";
        public const string PostNotificationsPermission = "postNotificationsPermission";

    }
}
