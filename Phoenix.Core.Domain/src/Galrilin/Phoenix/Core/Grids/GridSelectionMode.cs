/*
 * Chooses whether a sheet selects a single cell or a single row; it is the type of
 * CellSelectionMode.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public enum GridSelectionMode
	{
		SingleCell = 0,
		SingleRow = 1
	}
}
