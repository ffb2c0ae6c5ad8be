/*
 * Declares the handler signature used by the grid's DataGridCellsClearing event, which receives
 * DataGridCellEditingEventArgs.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public delegate void DataGridCellEditingEventHandler(object sender, DataGridCellEditingEventArgs e);
}
