/*
 * Notification action kinds; Default is the zero value.
 */
namespace Phoenix.Core;

public enum PhxNotificationActionType
{
    Default,
    AuthenticationRequired,
    Foreground,
    Destructive
}
