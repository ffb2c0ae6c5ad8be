/*
 * Asset flow for media. Chainable options control fullscreen for live content, a config request
 * before the transition, resuming, deferred auth, use of downloaded content, carousel filters and
 * an entitlement bypass.
 */
namespace Phoenix.Core
{
    public interface IMediaFlowWorker : IAssetFlowWorker
    {
        IMediaFlowWorker ShouldPresentFullscreenIfLive(bool fullscreen);
        IMediaFlowWorker ShouldPerformConfigRequestPriorToTransition(bool performConfigRequestPriorToTransition);
        IMediaFlowWorker ShouldResumePlaybackIfPossible(bool shouldResumePlayback);
        IMediaFlowWorker ShouldFailAndDeferAuthIfAuthRequired(bool shouldFailAndDefer);
        IMediaFlowWorker ShouldUseDownloadedContentIfApplicable(bool shouldUseDownloadedContent);
        IMediaFlowWorker ShouldApplyCarouselFilters(ICarouselTileViewModelFilterSelection filterSelection);
        IMediaFlowWorker WithEntitlementBypass(EntitlementType entitlementType);
    }
}
