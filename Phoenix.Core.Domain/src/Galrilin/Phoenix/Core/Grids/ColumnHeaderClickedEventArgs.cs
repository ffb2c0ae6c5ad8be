/*
 * Declares the handler signature for a sheet's ColumnHeaderClicked event, which receives
 * ColumnHeaderClickedEventArgs.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public delegate void ColumnHeaderClickedEventHandler(object sender, ColumnHeaderClickedEventArgs e);
}
