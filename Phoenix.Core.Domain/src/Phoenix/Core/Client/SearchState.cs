/*
 * Search screen states, from initialising through results; the default value is INITIALISING.
 */
namespace Phoenix.Core.Client;

public enum SearchState
{
    INITIALISING,
    RECENT_SEARCHES,
    SUGGESTIONS,
    EXIT_SEARCH_TERMS,
    LOADING_RESULTS,
    RESULTS,
    NO_RESULTS,
    LANDING_PAGE
}
