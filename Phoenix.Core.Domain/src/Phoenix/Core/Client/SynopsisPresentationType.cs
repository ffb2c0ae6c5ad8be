/*
 * Synopsis presentation, either movie or TV show; the default value is MOVIE.
 */
namespace Phoenix.Core.Client;

public enum SynopsisPresentationType
{ 
    MOVIE, 
    TV_SHOW 
}
