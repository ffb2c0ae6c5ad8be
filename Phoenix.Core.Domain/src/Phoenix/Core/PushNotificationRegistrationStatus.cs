/*
 * Push registration status, with NOT_SET at 0 ahead of authorised or denied.
 */
namespace Phoenix.Core
{
  public enum PushNotificationRegistrationStatus
  {
    NOT_SET = 0,
    AUTHORISED,
    DENIED,
  }
}
