/*
 * Defines an OAuth service that asks a provider for its auth state and returns a result with a
 * Response carrying access and id tokens and an Exception carrying an error code and message.
 */
using System.Threading.Tasks;

namespace Phoenix.Core.Authentication;

public interface IPhxOAuthService
{
    Task<IPhxOAuthResult> RequestAuthStateForProviderAsync(IPhxOAuthAuthenticationProvider provider);
}

public interface IPhxOAuthResponse
{
    public string AccessToken { get; }

    public string IdToken { get; }
}

public interface IPhxOAuthException
{
    public string ErrorCode { get; }

    public string ErrorMessage { get; }
}

public interface IPhxOAuthResult
{
    public IPhxOAuthResponse Response { get; }

    public IPhxOAuthException Exception { get; }
}
