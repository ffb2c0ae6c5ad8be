/*
 * Enums for menu item kind, menu placement location, and inline or modal presentation style.
 */
namespace Phoenix.Core
{
  public enum MenuItemType
  {
    Item,
    Header
  }

  public enum MenuLocation
  {
    Main,
    MainAnchored,
    Overflow,
    OverflowAnchored,
    ToolBar
  }

  public enum MenuPresentationStyle
  {
    inline,
    modal
  }
}
