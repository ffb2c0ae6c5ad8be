/*
 * Runs asynchronous weather and political-integrity checks and returns the current RSS feed
 * status.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxRssService
    {
        Task<bool> CheckWeatherStatusAsync();
        Task<bool> CheckPoliticalIntegrityAsync();
        Task<PhxRssFeedStatus> CurrentStatusAsync();
    }
}
