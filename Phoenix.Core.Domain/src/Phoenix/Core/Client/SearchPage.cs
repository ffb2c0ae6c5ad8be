/*
 * Which search page shows, suggestions or results; the default value is SUGGESTIONS.
 */
namespace Phoenix.Core.Client;

public enum SearchPage { SUGGESTIONS, RESULTS }
