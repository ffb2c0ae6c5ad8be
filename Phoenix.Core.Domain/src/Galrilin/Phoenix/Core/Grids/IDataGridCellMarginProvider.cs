/*
 * Supplies margins for the cell at a given column and row, plus an event carrying
 * DataGridCellMarginEventArgs.
 */
#region Namespaces

using System;
using Galrilin.Phoenix.Core.Data;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public interface IDataGridCellMarginProvider
	{
		DataGridCellMargin GetMarginsForCell(IColumn column, IRow row);
		event EventHandler<DataGridCellMarginEventArgs> DataGridCellMarginHandler;
	}
}
