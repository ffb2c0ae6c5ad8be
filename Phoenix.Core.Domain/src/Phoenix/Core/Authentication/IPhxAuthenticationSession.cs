using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core.Authentication;

/// <summary>
/// Represents the authentication session of the current user (if any), with methods to manage the authenticated state
/// and to check the user's entitlements.
/// </summary>
public interface IPhxAuthenticationSession : IAuthenticationSession
{
    /// <summary>
    /// Session view of the signed-in user; entitlement checks read the lists taken from the last
    /// authentication result.
    /// </summary>
    string ServiceType { get; }

    void SelectProvider(string provider);

    bool IsEntitledTo(Channel channel);

    bool IsEntitledTo(EntitlementTier tier);

    bool IsEntitledTo(string alternateEntitlement);

    /// <summary>
    /// Async form of the entitlement lock; resolves true when access is allowed. A null
    /// disableLockContext leaves the choice to the implementation.
    /// </summary>
    Task<bool> ShowEntitlementLockAsync(EntitlementBase asset, bool checkEntitlementClassRule = true, bool? disableLockContext = null);

    /// <summary>
    /// Shows the entitlement lock, it could either do the straight forwarding by checking the channel entitlement
    /// or by checking the entitlement class rule configured.
    /// </summary>
    /// <returns><c>true</c>, if entitlement is allowed, <c>false</c> otherwise.</returns>
    /// <param name="asset">Asset.</param>
    /// <param name="channel">Channel.</param>
    /// <param name="checkEntitlementClassRule">If set to <c>true</c> both  standard entitlement check and check entitlement class rule will proceed. Otherwise, only the standard entitlement check will proceed.</param>
    bool ShowEntitlementLock(EntitlementBase asset, Channel channel, bool checkEntitlementClassRule = true, bool? disableLockContext = null);

    /// <summary>
    /// Overload that identifies the channel by code alone, for callers with no asset.
    /// </summary>
    bool ShowEntitlementLock(string channelCode, bool checkEntitlementClassRule = true, bool? disableLockContext = null);

    List<string> Entitlements { get; }

    List<string> EntitlementTiers { get; }

    string EntitlementClass { get; }

    List<string> NotificationTags { get; }

    string Username { get; }

    string EnteredUsername { get; }

    string LinearProviderListHashed { get; }

    int WatchlistCount { get; }

    string FirstName { get; }
    
    string LastName { get; }

    string IdToken { get; set; }

    bool DownloadAccessEnabled { get; }

    bool DownloadRequirePin { get; }

    ConnectionType DownloadSupportedConnectionType { get; }

    /// <summary>
    /// The three download setting calls return a flow receipt so callers can follow the result of
    /// the change.
    /// </summary>
    Task<IFlowReceipt> ToggleDownloadAccess();

    Task<IFlowReceipt> ToggleDownloadRequirePin();

    Task<IFlowReceipt> SetDownloadSupportedConnectionType(ConnectionType type);

    /// <summary>
    /// Clears the signed-in state. suppressMessages hides user-facing notices; navigationPath,
    /// empty by default, picks where to go afterwards.
    /// </summary>
    void ResetAuthStateLogout(bool suppressMessages = false, string navigationPath = "");

    Task<IFlowReceipt> DeferLogin();

    /// <summary>
    /// Status of the current authentication task, so callers can tell whether sign-in is still
    /// running.
    /// </summary>
    TaskStatus AuthTaskStatus { get; }
}
