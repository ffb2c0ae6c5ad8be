/*
 * Describes one menu entry: its type, title, navigation path, styled image, submenu definition and
 * presentation style.
 */
using Phoenix.Core.Theme;

namespace Phoenix.Core.Menu;

public interface IPhxMenuItem
{
    PhxMenuItemType Type { get; }

    IFormattedText Title { get; }

    string NavigationPath { get; }

    IPhxStyleViewState<string> Image { get; }

    IPhxMenuDefinition Submenu { get; }

    MenuPresentationStyle PresentationStyle { get; }
}
