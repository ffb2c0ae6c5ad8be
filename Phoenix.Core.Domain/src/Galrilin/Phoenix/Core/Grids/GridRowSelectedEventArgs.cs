/*
 * Declares the handler signature used by a sheet's GridRowSelected event, which receives
 * GridRowSelectedEventArgs.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public delegate void GridRowSelectedEventHandler(object sender, GridRowSelectedEventArgs e);
}
