#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	/// <summary>
	/// A column in which each cell is a checkbox.
	/// </summary>
	public interface ICheckBoxColumn : IDataGridColumn
	{
		#region Public properties

		/// <summary>
		/// Gets or sets whether or not this column uses tristate (which is checked, unchecked and indeterminate) or binary (checked or unchecked) logic.
		/// </summary>
		bool ThreeState { get; set; }

		#endregion Public properties
	}
}
