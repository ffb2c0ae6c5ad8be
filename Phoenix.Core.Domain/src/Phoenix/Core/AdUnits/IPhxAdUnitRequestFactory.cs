/*
 * Builds ad unit data requests either from a location or from an ad unit ID with optional extra
 * parameters.
 */
using Phoenix.Core.API;

namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitRequestFactory
{
    IDataRequest CreateAdUnitRequest(IPhxAdUnitLocation location);
    
    IDataRequest CreateAdUnitRequest(string adUnitId, string additionalParams = null);
}
