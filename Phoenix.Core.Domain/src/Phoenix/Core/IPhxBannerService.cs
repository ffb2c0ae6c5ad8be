/*
 * Lifecycle-aware banner service that looks banners up by deeplink, adds or updates them from push
 * messages, and removes expired ones and resets a frequency cap asynchronously.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxBannerService : IApplicationLifecycleCallbacks
    {
        Task<bool> ShowBanner(string deeplink);

        bool HasBanner(string deeplink);

        Task<bool> AddOrUpdateBanner(PushMessage pushMessage);

        Task<bool> RemoveExpiredBanners();
        Task<bool> ResetFrequencyCap();
    }
}
