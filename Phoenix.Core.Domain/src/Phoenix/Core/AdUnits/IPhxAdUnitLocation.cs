/*
 * Ad location that pairs its API identifier string with a location name value.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitLocation
{
	string ApiIdentifier
	{
		get;
	}

	PhxAdUnitLocationName Name
	{
		get;
	}
}
