/*
 * Lists the horizontal alignments a grid column can take, with General as the zero value.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public enum ColumnHorizontalAlignment
	{
		General		= 0,
		Left		= 1,
		Center		= 2,
		Right		= 3
	}
}
