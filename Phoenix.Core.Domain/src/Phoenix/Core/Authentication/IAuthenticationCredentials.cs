/*
 * Read-only credentials: a username and password pair, plus a login token.
 */
namespace Phoenix.Core.Authentication
{
  public interface IAuthenticationCredentials
  {
    string Username { get; }
    string Password { get; }
    string LoginToken { get; }
  }
}
