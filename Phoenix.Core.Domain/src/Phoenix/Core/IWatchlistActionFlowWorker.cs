/*
 * Asset flow worker carrying a watchlist add or remove action, set through a chainable call.
 */
namespace Phoenix.Core
{
  public interface IWatchlistActionFlowWorker : IAssetFlowWorker, IFlowWorker
  {
    WatchlistAction WatchlistAction { get; }
    IWatchlistActionFlowWorker WithAction(WatchlistAction action);
  }
}
