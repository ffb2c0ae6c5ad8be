/*
 * Holder bound to a named ad location, notified when an ad unit session starts.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitContainerHolder
{
	PhxAdUnitLocationName Location
	{
		get;
	}

	void AdUnitSessionStarted(IPhxAdUnitSession session);
}
