/*
 * Holds checkpoint category names; each value equals its identifier, so nameof gives the same
 * string.
 */
namespace Phoenix.Core.CheckPoints;

public static class CheckPointCategoryConstant
{
    public const string Permission = "Permission";
    public const string PushNotification = "PushNotification";
    public const string UserConsent = "UserConsent";
    public const string Analytics = "Analytics";
}
