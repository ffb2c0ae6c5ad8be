#region Namespaces

#endregion

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	/// <summary>
	/// A column of numbers limited by MinimumValue and MaximumValue.
	/// </summary>
	public interface INumberColumn : IDataGridColumn, IDataGridCellImageProvider, IDataGridCellMarginProvider
	{
		#region Public properties
		
		/// <summary>
		/// Gets the maximum allowed value for this column.
		/// </summary>
		double MaximumValue { get; }

		/// <summary>
		/// Gets the minimum allowed value for this colum.
		/// </summary>
		double MinimumValue { get; }

		#endregion Public properties
	}
}
