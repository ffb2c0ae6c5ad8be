/*
 * Scroll handling modes; PSH_SCROLL_ITEM is 0 and is therefore the default.
 */
namespace Phoenix.Core
{
  public enum PositionalScrollHandling
  {
    PSH_SCROLL_ITEM,
    PSH_SCROLL_ITEM_PADDED,
    PSH_LOADING_MORE,
    PSH_NONE
  }
}
