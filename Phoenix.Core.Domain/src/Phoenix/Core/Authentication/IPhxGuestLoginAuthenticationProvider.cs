namespace Phoenix.Core.Authentication;

/// <summary>
/// A <see cref="IPhxGuestLoginAuthenticationProvider"/> object is a concrete type which uses a string
/// identifer to satisfy the <see cref="IPhxAuthenticationProvider"/> interface. This particular implementation specifies a guest
/// authentication method, and will be used to register a guest provider within the system. Guest authentication allows users
/// to access some of the applications functionality, but does not provide the full entitlements experience of a regular authenticated
/// user. Furthermore, guest providers will rarely be enabled.
/// </summary>
public interface IPhxGuestLoginAuthenticationProvider : IPhxAuthenticationProvider
{
    /// <summary>
    /// Fixed guest credentials supplied by the provider itself instead of entered by the user.
    /// </summary>
    string Username { get; }

    string Password { get; }
}
