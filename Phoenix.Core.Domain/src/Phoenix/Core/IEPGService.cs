/*
 * Programme-guide service tied to the app lifecycle. RefreshEPGAsync loads data and EPGIsLoaded
 * reports readiness. The query methods return guide items for channels by id or by code, at a
 * single moment or within a start-end range, or a single item by event id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IEPGService : IApplicationLifecycleCallbacks
    {
        bool EPGIsLoaded { get; }

		Task<bool> RefreshEPGAsync();

        Task<List<IEPGItem>> GetAssetsForChannelsAtTimeAsync(DateTime dateTime, params string[] channelIds);

        Task<List<IEPGItem>> GetAssetsForChannelWithinRange(string channelId, DateTime start, DateTime end);

        Task<List<IEPGItem>> GetAssetsForChannelByCodeWithinRange(string code, DateTime start, DateTime end);

        Task<IEPGItem> GetAssetWithEventIdAsync(string eventId);

        Task ResumeAsync();

        Task<List<IEPGItem>> GetAssetsForChannelsWithCodesAtTimeAsync(DateTime dateTime, params string[] channelCodes);

        Task<bool> SafePublishEPG();
    }
}
