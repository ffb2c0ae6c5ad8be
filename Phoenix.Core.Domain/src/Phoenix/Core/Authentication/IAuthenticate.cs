/*
 * Declares asynchronous login, login renewal, logout and device kickoff; the first three yield an
 * IAuthenticationResult, while kickoff yields a plain IResult.
 */
using System.Threading.Tasks;

namespace Phoenix.Core.Authentication
{
  public interface IAuthenticate
  {
    Task<IAuthenticationResult> Login(IAuthenticationCredentials credentials);
    Task<IAuthenticationResult> RenewLogin(IAuthenticationCredentials credentials, bool forceMessage = false);
    Task<IAuthenticationResult> Logout(string loginToken);
    Task<IResult> DeviceKickoff(string loginToken, string deviceId);
  }
}
