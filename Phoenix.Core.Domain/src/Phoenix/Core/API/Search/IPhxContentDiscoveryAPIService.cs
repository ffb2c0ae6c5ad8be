/*
 * Content discovery contract that combines asynchronous fetches with event posts. It fetches
 * episodes, seasons, discovery assets, autosuggest terms, search results and popular searches. The
 * post methods return void, so callers get no completion signal or result from them. It also
 * inherits the identifier getters of the discovery data service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core.API.Search;

public interface IPhxContentDiscoveryAPIService : IPhxContentDiscoveryDataService, IPhxService
{
	Task<List<AssetBase>> FetchOtherEpisodesForLive(string programId);

	Task<List<AssetBase>> FetchOtherSeasonsForLive(string programId);

	Task<List<AssetBase>> FetchDiscoveryAssets(Uri RID);

	Task<AssetBase> FetchDiscoveryImageForEventID(string eventID);

	Task<IAutoSuggestResult> FetchAutosuggestTerms(string startsWith);

	/// <summary>
	/// categories defaults to null, and the results come back keyed by search result category.
	/// </summary>
	Task<Dictionary<SearchResultCategory, ISearchResultRecord>> FetchSearchResults(SearchTerm searchTerm, List<PhxSearchCategory> categories = null);

	Task<List<AssetBase>> FetchPopularSearch();

	void PostImplicitEvent(string programId, CD_ACTION_TYPE type, string channelTag, string queryId);

	void PostStartedViewEvent(string programId, CD_ACTION_TYPE type, string channelTag, DateTime startTime, int contentDuration, TimeSpan StartPosition, DateTime EPGStartTime, string adType, string queryId);

	/// <summary>
	/// The progress event takes the started event's fields plus a viewed duration and an end
	/// position.
	/// </summary>
	void PostProgressViewEvent(string programId, CD_ACTION_TYPE type, string channelTag, DateTime startTime, int contentDuration, int viewedDuration, TimeSpan StartPosition, TimeSpan EndPosition, DateTime EPGStartTime, string adType, string queryId);
}
