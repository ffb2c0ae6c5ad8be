/*
 * Popover style, title only or title with tick; POP_TITLE is the default.
 */
namespace Phoenix.Core
{
  public enum PhxPopoverType
  {
    POP_TITLE,
    POP_TITLE_TICK
  }
}
