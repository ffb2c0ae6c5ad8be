using System.Threading.Tasks;

namespace Phoenix.Core
{
    /// <summary>
    /// Allows multiple MediaService to be registered. Each MediaService being responsible for queing MediaResponses for a given MediaItem
    /// </summary>
    public interface IMediaService : IApplicationLifecycleCallbacks
    {
        /// <summary>
        /// Execute queues the responses for one media item, and Cancel stops the work in progress.
        /// </summary>
        Task<IFlowReceipt> Execute(MediaItem item);
        Task Cancel();
    }
}
