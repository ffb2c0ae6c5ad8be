/*
 * Declares the handler signature for a combo box column's FilterItems event, which receives
 * FilterItemsEventArgs.
 */
#region Namespaces
#endregion

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	public delegate void FilterItemsEventHandler(object sender, FilterItemsEventArgs e);
}
