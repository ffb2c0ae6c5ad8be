/*
 * Registry of ad providers keyed by an identifier string, registering instances or class types and
 * resolving providers by identifier.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitProviderFactory
{
	// Methods
	void RegisterProvider(string identifer, IPhxAdUnitProvider provider);

    void RegisterProvider<T>(string identifer) where T : class, IPhxAdUnitProvider;

	IPhxAdUnitProvider ProviderForIdentifier(string identifier);
}
