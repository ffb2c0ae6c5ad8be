/*
 * Snapshot of authenticated flag, entitlement class and entitlements; Compare yields an
 * IPhxAuthenticationStateChange against another snapshot.
 */
namespace Phoenix.Core.Authentication;

public interface IPhxAuthenticationState
{
    bool Authenticated { get; }

    string EntitlementClass { get; }

    string Entitlements { get; }

    IPhxAuthenticationStateChange Compare(IPhxAuthenticationState state);
}
