/*
 * Watchlist add or remove action; WA_ADD is the zero default.
 */
namespace Phoenix.Core
{
  public enum WatchlistAction
  {
    WA_ADD,
    WA_REMOVE
  }
}
