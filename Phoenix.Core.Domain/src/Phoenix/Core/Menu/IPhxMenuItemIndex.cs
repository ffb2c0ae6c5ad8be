/*
 * Locates a menu item view model by page, partition and position.
 */
namespace Phoenix.Core.Menu;

public interface IPhxMenuItemIndex
{
    IPhxMenuItemViewModel ItemViewModel { get; }

    int Page { get; }

    int Partition { get; }

    int Position { get; }
}
