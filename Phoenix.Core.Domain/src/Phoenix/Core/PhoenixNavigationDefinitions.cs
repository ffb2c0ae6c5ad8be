/*
 * Navigation enums for target type, presentation style, path type and options. Each enum except
 * PhxNavigationOptions starts at UNDEFINED, so a zero value means unset. PhxNavigationOptions has
 * no zero member.
 */
namespace Phoenix.Core
{
  public enum PhxNavigationType
  {
    UNDEFINED,
    VIEW_MODEL,
    FLOW
  }

  public enum PhxNavigationPresentationType
  {
    UNDEFINED,
    OVERLAY,
    ROOT,
    ROOT_CONTENT,
    ROOT_STACKED_CONTENT,
    MODAL,
    MODAL_DECK_WRAPPED,
    MODAL_STACK_WRAPPED,
    EMBEDDED,
    STACKED_CONTENT,
		MODAL_NAV_WRAPPED,
    PAGED,
		MODAL_SPLIT_WRAPPED,
		SPLIT_CONTENT,
    POPOVER
  }

  public enum PhxNavigationPathType
  {
    UNDEFINED,
    RELATIVE,
    ABSOLUTE
  }

  public enum PhxNavigationOptions
  {
    BACK = 1,
    CLOSE = 2,
  }
}
