/*
 * String keys for the two privacy setting entries.
 */
namespace Phoenix.Core;

public static class PhxPrivacySettingConstants
{
    public const string AllowOutsideSubscriptionKey = "allowOutsideSubscription";
    public const string AllowSuggestionsKey = "allowSuggestions";
}
