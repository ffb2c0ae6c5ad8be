/*
 * Identifies menu entries; NONE is 0 and the others follow from 1.
 */
namespace Phoenix.Core
{
  public enum MenuItemIdentifier
  {
    NONE = 0,
    SEARCH,
    CHROMECAST,
    SETTINGS,
    KIDS,
    HOME,
    LIVE,
    ANYTIME
  }
}
