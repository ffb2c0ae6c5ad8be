/*
 * Ad provider contract that exposes only its API identifier string.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitProvider
{
	string ApiIdentifier
	{
		get;
	}
}
