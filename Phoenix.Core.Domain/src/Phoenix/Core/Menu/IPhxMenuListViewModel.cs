/*
 * Menu list view model exposing a plain IndexChanged EventHandler event.
 */
using System;

namespace Phoenix.Core.Menu;

public interface IPhxMenuListViewModel
{
    event EventHandler IndexChanged;
}
