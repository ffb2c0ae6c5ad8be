/*
 * Ad unit service contract: container holders can register, sessions start per location name, and
 * ad units load asynchronously by location name or by URI.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitService
{
	void RegisterAdUnitContainerHolder(IPhxAdUnitContainerHolder holder);

	Task<IPhxAdUnitSession> StartAdUnitSessionForLocation(PhxAdUnitLocationName location);

	Task<PhxAdUnit> LoadAdUnitAtLocation(PhxAdUnitLocationName location);

	Task<PhxAdUnit> LoadAdUnitForUri(Uri uri);
}
