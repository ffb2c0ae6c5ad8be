/*
 * Notification category kinds: default, custom or dismiss; Default is zero.
 */
namespace Phoenix.Core;

public enum PhxNotificationCategoryType
{
    Default,
    Custom,
    Dismiss
}
