/*
 * Selects whether a radio button column allows one checked cell per row or one per column.
 */
#region Namespaces
#endregion

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	public enum RadioButtonMode
	{
		OneCheckPerRow		= 0,
		OneCheckPerColumn	= 1
	}
}
