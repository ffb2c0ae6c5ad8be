/*
 * String constants for JavaScript bridge traffic: event type names and prompt action names.
 */
namespace Phoenix.Core.Web
{
    /// <summary>
    /// Event names for visibility, entitlements, entitlement tiers and authentication changes,
    /// written in camelCase.
    /// </summary>
    public static class PhxJsEventType
    {
        public const string VisibilityChanged = "visibilityChanged";
        public const string EntitlementsChanged = "entitlementsChanged";
        public const string EntitlementTiersChanged = "entitlementTiersChanged";
        public const string AuthenticationChanged = "authenticationChanged";
    }

    /// <summary>
    /// Prompt action names for navigation and a loading progress view.
    /// </summary>
    public static class PhxJsPromptAction
    {
        public const string Navigate = "navigate";
        public const string LoadingProgressView = "loadingProgressView";
    }
}
