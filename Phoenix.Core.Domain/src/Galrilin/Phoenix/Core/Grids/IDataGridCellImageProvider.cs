/*
 * Supplies an image index for the cell at a given column and row, a fixed static image index, and
 * an event carrying DataGridCellImageEventArgs.
 */
#region Namespaces

using System;
using Galrilin.Phoenix.Core.Data;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public interface IDataGridCellImageProvider
	{
		int StaticImageIndex { get; set; }
		int GetImageIndexForCell(IColumn column, IRow row);
		event EventHandler<DataGridCellImageEventArgs> DataGridCellImageHandler;
	}
}
