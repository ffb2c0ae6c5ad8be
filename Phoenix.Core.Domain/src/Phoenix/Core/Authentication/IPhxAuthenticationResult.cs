using System.Collections.Generic;

namespace Phoenix.Core.Authentication;

/// <summary>
/// Interface representing the result of an operation to exchange user credentials for
/// an authentication token. If an exchange failed, the ReturnCode will be non-zero, and typically
/// an error message will be provided by the service. A non-zero ReturnCode indicates that the 
/// exchange of credentials for an authentication token failed, and that continuing on in the application
/// flow is not favourable until the issue is rectified. If ReturnCode is zero, the response from
/// the service will further populate the <see cref="IPhxAuthenticationResult"/> with various information
/// related to the prefectched state of the service, and particularly with respect to the user.
/// </summary>
public interface IPhxAuthenticationResult : IAuthenticationResult
{
    /// <summary>
    /// Error fields are meaningful only when ReturnCode is non-zero, as the summary above
    /// describes.
    /// </summary>
    string ErrorCode { get; }

    string ErrorType { get; }

    string ErrorMessage { get; }

    /// <summary>
    /// Where the app should navigate after sign-in, when the service supplies a path.
    /// </summary>
    string NavigationPath { get; }

    string LoginToken { get; }

    string FirstName { get; }

    string LastName { get; }

    string Email { get; }

    string Username { get; }

    string AccountId { get; }

    string AccountType { get; }

    /// <summary>
    /// The PIN is held as raw bytes rather than as a string.
    /// </summary>
    byte[] Pin { get; }

    string ParentalLevel { get; }

    bool IsParentControlSet { get; }

    /// <summary>
    /// Determines whether this instance is parent acccount. If yes, parent pin should be required for all profiles.
    /// </summary>
    /// <value><c>true</c> if is parent acccount; otherwise, <c>false</c>.</value>
    bool IsParentAccount { get; }

    string OperationType { get; }

    string OperationMessage { get; }

    string ServiceType { get; }

    string SubscriptionCode { get; }

    string ResellerCode { get; }

    /// <summary>
    /// Returns a list of <see cref="IDeviceInfo">IDeviceInfo</see> instances.
    /// </summary>
    /// <value>The devices.</value>
    List<IDeviceInfo> Devices { get; }

    /// <summary>
    /// Registration slots left for this account; read it together with Devices when choosing a
    /// device to kick off.
    /// </summary>
    int RemainingRegistrations { get; }

    List<string> Entitlements { get; }

    List<string> AlternateEntitlements { get; }

    /// <summary>
    /// Tier names as strings; the session compares these against EntitlementTier values.
    /// </summary>
    List<string> EntitlementTiers { get; }

    string EntitlementClass { get; }

    string NativePrompt { get; }

    /// <summary>
    /// Gets the push message.
    /// </summary>
    /// <value>The push message.</value>
    PushMessage PushMessage { get; }

    List<string> NotificationTags { get; }

    int WatchlistCount { get; }

    Dictionary<string, string> AccountInfo { get; }
}
