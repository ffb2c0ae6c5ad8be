/*
 * Change record between two authentication states, holding a separate change value for each of the
 * three state fields.
 */
namespace Phoenix.Core.Authentication;

public interface IPhxAuthenticationStateChange : IPhxChangeValue<IPhxAuthenticationState>
{
    IPhxChangeValue<bool> Authenticated { get; }

    IPhxChangeValue<string> EntitlementClass { get; }

    IPhxChangeValue<string> Entitlements { get; }
}
