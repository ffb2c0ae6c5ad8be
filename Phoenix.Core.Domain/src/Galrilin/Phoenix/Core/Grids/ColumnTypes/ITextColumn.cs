#region Namespaces
#endregion

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	/// <summary>
	/// A text column; MaxLength limits how long a stored value can be.
	/// </summary>
	public interface ITextColumn : IDataGridColumn, IDataGridCellImageProvider, IDataGridCellMarginProvider
	{
		#region Public properties
		
		/// <summary>
		/// Gets or sets the maximum length of the string that is allowed to be stored in 
		/// this column.
		/// </summary>
		int MaxLength { get; set; }

		#endregion Public properties
	}
}
