/*
 * Metric context hint, fullscreen or tile; FULLSCREEN is the zero default.
 */
namespace Phoenix.Core
{
  public enum MetricHint
  {
    FULLSCREEN,
    TILE
  }
}
