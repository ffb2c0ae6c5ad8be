/*
 * Declares the menu view model contract: an object list with double buffering, a settable display
 * state and chained close command, and a read-only menu definition.
 */
using System.Windows.Input;
using Phoenix.Core.Carousels;

namespace Phoenix.Core.Menu
{
    public interface IPhxMenuViewModel :
        IPhxObjectListViewModel,
        IPhxDoubleBuffer
    {
        PhxMenuDisplayState DisplayState { get; set; }

        ICommand ChainedCloseCommand { get; set; }

        IPhxMenuDefinition Definition { get; }
    }
}
