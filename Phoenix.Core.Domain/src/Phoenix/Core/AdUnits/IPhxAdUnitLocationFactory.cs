/*
 * Registry of ad locations keyed by an identifier string. A location can be registered as an
 * instance or as a class type. Lookups work by identifier or by location name.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitLocationFactory
{
	void RegisterLocation(string identifer, IPhxAdUnitLocation location);

	void RegisterLocation<T>(string identifer) where T : class, IPhxAdUnitLocation;

	IPhxAdUnitLocation LocationForIdentifier(string identifier);

	IPhxAdUnitLocation LocationForName(PhxAdUnitLocationName location);
}
