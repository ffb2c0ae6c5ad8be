using System.Collections.Generic;
using System.Threading.Tasks;
using Phoenix.Core.Client;

namespace Phoenix.Core.Authentication;

/// <summary>
/// Represents a provider capable of prompting a user with a login screen, which enables them to authenticate and gain access
/// to the Phoenix application. IPhxAuthenticationProviders provide: unique identifers, a reference to a <see cref="AuthenticationPromptStyle"/> instance, and
/// the logic by which a user can log in to the Phoenix application via the provider. Within the Configuration context, they also provide default values for 
/// various fields of the <see cref="IAuthenticationChallengePrompt"/> instances they create.
/// Under most circumstances, a default implementation of this interface will be sufficient to support common authentication methods.
/// However, this is not always the case. Generally speaking, if an authentication method can be satisfied with an HTTP request, or with HttpWebResponse, then the default implementation is likely
/// to meet that requiremnt. In other cases, such as OpenID, where a provider uses a local web broweser to satisfy the request, or where a particular implementation of a provider
/// contains more than one username-password combination, a custom implementation of this interface may be required.
/// </summary>
public interface IPhxAuthenticationProvider
{
    /// <summary>
    /// Gets the unique identifier of the authentication provider. This string is a key used to represent the authentication provider
    /// prior to the availability of the provider from the configuration (less and less common at this stage of platform development). Additionally,
    /// it is used to index instances of this type in libraries, such as <see cref="AuthenticationProviderFactory"/>
    /// </summary>
    /// <value>The identifier.</value>
    string Identifier { get; }

    /// <summary>
    /// Gets a string describing the kind of authentication provided. This is something akin to a multidimensional version of <see cref="Identifier"/>
    /// </summary>
    /// <value>The type of the account.</value>
    string AccountType { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is web view based. This is used within collections or other directories of providers to filter providers
    /// that require a cutom authentication behaviour (such as OpenID Connect).
    /// </summary>
    /// <value><c>true</c> if this instance is web view based; otherwise, <c>false</c>.</value>
    bool IsWebViewBased { get; }

    /// <summary>
    /// Gets the sign in style.
    /// </summary>
    /// <value>The sign in style.</value>
    IPhxAuthenticationProviderStyle SignInStyle { get; }

    /// <summary>
    /// Maps copy names to copy keys, so one provider can supply its own text for the prompts it
    /// drives.
    /// </summary>
    Dictionary<string, PhxCopyKey> CopySet { get; }
    /// <summary>
    /// Resolves a link challenge from linkInfo; failure comes back as ErrorCode and ErrorMessage on
    /// the result rather than as a thrown value in this contract.
    /// </summary>
    Task<IPhxLinkChallengeResult> LinkChallenge(string linkInfo);
}
