/*
 * Builder contract for a detailed asset request; each With method returns the interface, so asset,
 * show, program and event IDs can be set in one chain.
 */
namespace Phoenix.Core.API;

public interface IDetailedAssetRequest : IDataRequest
{
	IDetailedAssetRequest WithAssetId(string assetId);

	IDetailedAssetRequest WithShowId(string showId);

	IDetailedAssetRequest WithProgramId(string programId);

	IDetailedAssetRequest WithEventId(string eventId);
}
