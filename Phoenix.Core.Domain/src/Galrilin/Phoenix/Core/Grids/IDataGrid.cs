#region Namespaces

using System;
using System.Windows.Forms;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Owns its sheets and control; dispose of it when it is no longer needed.
	/// </summary>
	public interface IDataGrid : IDisposable
	{
		#region Events

		/// <summary>
		/// This event allows the consumer to handle additional behavior when a
		/// sheet is about to be changed.  This was created to deal with validation
		/// of cells before allowing the user to switch sheets.
		/// </summary>
		event ActiveDataSheetChangingEventHandler ActiveDataSheetChanging;

		/// <summary>
		/// This event is raised whenever the active sheet has been changed.
		/// Active sheet can be changed in any manner, in code, via sheet selector control,
		/// via tab, using shortcut keys. Whenever that happens, this event is raised.
		/// </summary>
		event DataSheetEventHandler ActiveSheetChanged;

		/// <summary>
		/// Raised before cells are cleared.
		/// </summary>
		event DataGridCellEditingEventHandler DataGridCellsClearing;

		#endregion

		#region Public properties

		/// <summary>
		/// 	Gets or sets a value indicating whether the DataGrid can accept data that the user drags and drops on the control.
		/// </summary>
		bool								AllowDrop		{ get; set; }
		/// <summary>
		/// Gets or sets the border style of the control
		/// </summary>
		BorderStyle							BorderStyle		{ get; set; }
		/// <summary>
		/// Gets the control that the DataGrid is encapsulating
		/// </summary>
		Control								Control			{ get; }
		/// <summary>
		/// Gets the collection of DataGridSheet objects held in the DataGrid object
		/// </summary>
		IDataGridSheetCollection			DataGridSheets	{ get; }
		/// <summary>
		/// Gets or sets the active DataGridSheet object.
		/// </summary>
		IDataGridSheet						ActiveSheet		{ get; set; }
		/// <summary>
		/// Gets or sets the index of the active sheet.
		/// </summary>
		int									ActiveSheetIndex { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether the horizontal splitter handle is enabled for this grid.
		/// </summary>
		bool								HorizontalSplitterEnabled { get; set; }
		/// <summary>
		/// Gets or sets an identifier used when storing screen state.
		/// </summary>
		Guid								StorageId	{ get; set; }
		#endregion

		#region Public methods

		/// <summary>
		/// Causes a particular row in a particular sheet to be scrolled to be visible.
		/// The exact placement of the row depends on the grid implementation.
		/// </summary>
		/// <param name="sheetIndex">The index of the sheet</param>
		/// <param name="rowIndex">The index of the row to be scrolled to.</param>
		void ShowRowInSheet(int sheetIndex, int rowIndex);

		/// <summary>
		/// This event is raised when a grid cell is clicked.
		/// </summary>
		event GridCellClickedEventHandler GridCellClicked;

		#endregion

		/// <summary>
		/// Pass-throughs of the WinForms drag events, used together with AllowDrop.
		/// </summary>
		event DragEventHandler DragOver;
		event DragEventHandler DragDrop;
	}
}
