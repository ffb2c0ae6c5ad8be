/*
 * Lists carousel kinds, from watchlist and recently watched rows to editorial, generic,
 * application and recommendation rows.
 */
namespace Phoenix.Core.Client.Carousels;

public enum CarouselType
{
    WATCHLIST,
    RECENTLY_WATCHED_CHANNELS,
    RECENTLY_WATCHED_CHANNELS_NORMAL_LIVE,
    RECENTLY_WATCHED_TV,
    DISCO_SUGGESTED,
    DISCO_TRENDING,
    EDITORIAL,
    GENERIC,
    APPLICATIONS,
    RECOMMENDATIONS
}
