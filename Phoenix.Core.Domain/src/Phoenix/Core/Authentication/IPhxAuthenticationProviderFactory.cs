using MvvmCross;

namespace Phoenix.Core.Authentication;

/// <summary>
/// Registry of sign-in providers keyed by identifier; only providers that have been enabled appear
/// in AvailableProviders and in GetProviderSelections.
/// </summary>
public interface IPhxAuthenticationProviderFactory
{
    /// <summary>
    /// Gets authentication providers which have been registered with the factory, and are available to the application (i.e. they have been enabled).
    /// </summary>
    /// <value>The available providers.</value>
    List<IPhxAuthenticationProvider> AvailableProviders { get; }

    /// <summary>
    /// Enables the provider with the specified identifer.
    /// </summary>
    /// <param name="identifer">Identifer.</param>
    void EnableProvider(string identifer);

    /// <summary>
    /// Registers an instance of an authentication provider to a specific identifier
    /// </summary>
    /// <param name="identifer">Identifer.</param>
    /// <param name="provider">Provider.</param>
    void RegisterProvider(string identifer, IPhxAuthenticationProvider provider);

    /// <summary>
    /// Registers an authentication provider, by the provider's specific type. Generally less flexible than registering an
    /// instance of a provider.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="identifer"></param>
    void RegisterProvider<T>(string identifer) where T : class, IPhxAuthenticationProvider;

    /// <summary>
    /// Returns an authentication provider by it's specific identifier.
    /// </summary>
    /// <returns>The for identifier.</returns>
    /// <param name="identifier">Identifier.</param>
    IPhxAuthenticationProvider ProviderForIdentifier(string identifier);

    /// <summary>
    /// Returns a list of selections for each enabled authentication provider, based on that provider's unique identifier. This method
    /// is typically used to populate a list of options for a user to select when they pick an authentication provider to use.
    /// </summary>
    /// <returns>The provider selections.</returns>
    List<Selection<IPromptOption>> GetProviderSelections();
}
