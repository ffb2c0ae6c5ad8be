/*
 * Declares the handler signature for events that report a change to a data grid column group.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public delegate void DataGridColumnGroupChangedEventHandler(object sender, DataGridColumnGroupChangedEventArgs e);
}
