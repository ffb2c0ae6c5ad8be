/*
 * Categories used as keys of the search results dictionary returned by discovery search.
 */
namespace Phoenix.Core.API.Search;

public enum SearchResultCategory
{
    ALL,
    LIVE_TV,
    ON_DEMAND,
    ON_DEMAND_TV,
    ON_DEMAND_MOVIES
}
