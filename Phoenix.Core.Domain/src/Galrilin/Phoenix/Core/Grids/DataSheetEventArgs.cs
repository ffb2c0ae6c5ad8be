/*
 * Declares the handler signature used by the grid's ActiveSheetChanged event, which receives
 * DataSheetEventArgs.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public delegate void DataSheetEventHandler(object sender, DataSheetEventArgs e);
}
