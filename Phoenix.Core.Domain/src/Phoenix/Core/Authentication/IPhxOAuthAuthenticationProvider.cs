/*
 * Extends an authentication provider with OAuth settings: client id, authentication, token,
 * redirect and callback URLs, scopes, username, password type and an error-code mapping; State and
 * Extras are the only settable members.
 */
using System.Collections.Generic;

namespace Phoenix.Core.Authentication;

public interface IPhxOAuthAuthenticationProvider : IPhxAuthenticationProvider
{
    string ClientId { get; }

    string AuthenticationUrl { get; }

    string TokenUrl { get; }

    string RedirectUrl { get; }

    string AuthenticationCallbackUrl { get; }

    string[] Scope { get; }

    string Username { get; }
    
    string PasswordType { get; }
    
    Dictionary<string, string> ErrorMapping { get; }

    string State { get; set; }

    string Extras { get; set; }
}
