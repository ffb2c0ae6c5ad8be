/*
 * Declares the handler signature used by the grid's GridCellClicked event, which receives
 * GridCellClickedEventArgs.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public delegate void GridCellClickedEventHandler(object sender, GridCellClickedEventArgs e);
}
