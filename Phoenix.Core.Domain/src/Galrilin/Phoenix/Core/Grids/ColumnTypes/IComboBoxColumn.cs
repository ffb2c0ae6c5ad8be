#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	/// <summary>
	/// A column in which each cell is a combo box.
	/// </summary>
	public interface IComboBoxColumn : IDataGridColumn
	{
		#region Public properties
		/// <summary>
		/// Gets or sets whether or not a drop down list only or if the user is allowed to edit
		/// the value in the combo box at runtime.
		/// </summary>
		bool DropDownList { get; set; }

		/// <summary>
		/// If True, then the value property will be trimmed before trying to store it...
		/// presenting validation.
		/// </summary>
		bool UpdateDatasourceOnSelectionChange { get; set; }

		#endregion Public properties

		#region Public methods

		/// <summary>
		/// Adds an item to the combo box list.
		/// </summary>
		/// <param name="data">The string data that is associated with the drop down list field.</param>
		/// <param name="itemCaption">The data that appears in the drop down list field.</param>
		void AddItem(string data, string itemCaption);

		/// <summary>
		/// Removes an item from the combo box.
		/// </summary>
		/// <param name="data"></param>
		void RemoveItem(string data);

		/// <summary>
		/// Occurs when a combo box is about to display its drop down control with items.
		/// </summary>
		event FilterItemsEventHandler FilterItems;
		#endregion
	}
}
