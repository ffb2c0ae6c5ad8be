/*
 * Addresses one cell by pairing a worksheet's column and row. Value reads and writes through the
 * row's column indexer, so assignments go straight into the row.
 */
namespace Galrilin.Phoenix.Core.Data
{
	public class WorksheetCell
	{
		#region Fields
		private IWorksheet worksheet;
		private IColumn column;
		private IRow row;
		#endregion

		#region Constructors

		public WorksheetCell(IWorksheet worksheet, IColumn column, IRow row)
		{
			this.worksheet = worksheet;
			this.column = column;
			this.row = row;
		}

		/// <summary>
		/// Resolves the column and row once at construction. Later reordering of the worksheet does
		/// not move this cell.
		/// </summary>
		public WorksheetCell(IWorksheet worksheet, int columnIndex, int rowIndex)
		{
			this.worksheet = worksheet;
			column = worksheet.GetColumn(columnIndex);
			row = worksheet.GetRow(rowIndex);
		}
		#endregion

		#region Properties

		public IWorksheet Worksheet => (worksheet);

		public IColumn Column => (column);

		public IRow Row => (row);

		public object Value
		{
			get => row[column];
			set => row[column] = value;
		}

		#endregion
	}
}
