#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Grids.ColumnTypes;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// DataGridSheet is the interface that is the grid in the DataGrid
	/// </summary>
	public interface IDataGridSheet : IDataGridRowVisibilityProvider, IDisposable
	{
		#region Events-related methods
		/// <summary>
		/// 	This event is raised when the user changes the selected row on the
		/// 	DataGridSheet display.
		/// </summary>
		event GridRowSelectedEventHandler GridRowSelected;
		
		/// <summary>
		/// 	This event is raised when the user clicks on the column header (the
		/// 	button-like thing at the top of the column).  It is useful for everything
		/// 	from auto-sorting, to raising tooltip help about the column.
		/// </summary>
		event ColumnHeaderClickedEventHandler ColumnHeaderClicked;

		/// <summary>
		/// 	This event is raised when the user double-clicks on a ocell value.
		/// </summary>
		event EventHandler<GridCellDoubleClickedEventArgs> GridCellDoubleClicked;

		/// <summary>
		/// 	This event is raised when the user clicks on a cell value.
		/// </summary>
		event EventHandler<GridCellClickedEventArgs> GridCellClicked;

		/// <summary>
		/// Occurs when a new control should be selected.
		/// </summary>
		event EventHandler<GridSelectNextControlInFormEventArgs> GridSelectNextControlInForm;

		/// <summary>
		/// Occurs when a grid cell value is being prepared for display and it needs formatting.
		/// </summary>
		event EventHandler<GridCellValueEventArgs> FormatGridCellValue;

		/// <summary>
		/// Occurs when datasheet is notified that an underlying datasource (e.g. worksheets) has changed.
		/// </summary>
		event EventHandler<DataChangedEventArgs> DatasourceDataChanged;

		#endregion
		#region Public properties

		/// <summary>
		///  Gets/sets the background color of the grid control.
		/// </summary>
		Color							BackColor	{ get; set; }

		/// <summary>
		/// Gets or sets the border style of the control.
		/// </summary>
		BorderStyle						BorderStyle	{ get; set; }

		/// <summary>
		/// 	Gets the Control that the DataGridSheet is encapsulating
		/// </summary>
		Control							Control		{ get; }

		/// <summary>
		/// 	Gets/sets whether or not the Sheet will automatically generate columns
		/// 	based on the schematic of the Datasource.  If true, any Columns programmed
		/// 	in code will be automatically removed when the sheet's datasource is changed.
		/// 
		/// 	The values for the AutoGenerateColumns sub-properties below are ignored
		/// 	if this property is set to False.
		/// </summary>
		bool							AutoGenerateColumns{ get; set; }
		/// <summary>
		/// 	If true, will assign a DataFormat to the data being displayed (e.g. number, datetime,
		/// 	string, RadioButtons, Checkboxes, ComboBoxes).
		/// </summary>
		bool							AutoAssignColumnTypes { get; set; }

		/// <summary>
		/// 	If true, will assign Caption to be the same as the Data (Native) Column Name
		/// 	(for use in the UI).
		/// </summary>
		bool							AutoAssignColumnNames { get; set; }

		/// <summary>
		/// 	Auto-size column width with the sheet.
		/// 	All columns are assigned the width and auto fit policy.
		/// </summary>
		bool							AutoAssignColumnSize { get; set; }

		/// <summary>
		/// 	Gets/sets the AutoFit policy that the sheet should use for headers.
		/// 
		/// In the Excel Datagrid, this main grid the only AutoFitPolicy is for header heights.
		/// Column width auto-sizing is indicated by each Custom Column a different way.
		/// </summary>
		AutoFitPolicy					ColumnHeaderAutoFitPolicy { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether row numbers are displayed in the row header
		/// </summary>
		bool ShowRowIndicator { get; set;}

		/// <summary>
		/// Gets or sets whether or not to show the Excel-style highlight indicators when the user
		/// clicks on the column and row header.
		/// </summary>
		bool ShowExcelStyleHighlighting	{ get; set; }

		/// <summary>
		/// 	A collection of all the Columns that the Sheet is showing.  It is upto
		/// 	the Sheet's Datasource to determine how to handle this collection.
		/// </summary>
		IDataGridColumnCollection		Columns { get; }

		/// <summary>
		/// Returns the column groups defined on this sheet.
		/// </summary>
		IDataGridColumnGroup[] GetColumnGroups();

		#region BeginUpdate / EndUpdate
		/// <summary>
		/// Notifies the control that you are batching changes.  
		/// NOTE: After all of the changes are made you must call EndUpdate in order to redraw the control
		/// </summary>
		void BeginUpdate();

		/// <summary>
		/// Notifies the control that the batch of changes is complete.  This Must be called after you call BeginUpdate
		/// or the grid will never redraw.
		/// </summary>
		void EndUpdate();

		/// <summary>
		/// Rebuilds the sheet after its worksheet changes.
		/// </summary>
		void RebuildForWorksheetChange();
		#endregion BeginUpdate / EndUpdate

		/// <summary>
		/// Sheet name; IDataGridSheetCollection.Find looks sheets up by this name.
		/// </summary>
		string Name { get; set; }
		#endregion

		#region Public methods

		/// <summary>
		/// Creates a new text column that is not associated with any data.
		/// </summary>
		/// <param name="caption">Creates a new text column</param>
		/// <returns></returns>
		ITextColumn CreateNewTextColumn(ResourceString caption);

		/// <summary>
		/// Creates a new cell with a combo box to allows drop-down selection of pre-
		/// defined values.
		/// </summary>
		/// <param name="caption">column caption</param>
		/// <returns>new column to be displayed with a combo box.</returns>
		IComboBoxColumn CreateNewComboBoxColumn(ResourceString caption);

		/// <summary>
		/// Creates a new number column.
		/// </summary>
		/// <param name="caption"></param>
		/// <returns> New number column</returns>
		INumberColumn CreateNewNumberColumn(ResourceString caption);

		/// <summary>
		/// Creates a new column where each cell is a checkbox
		/// </summary>
		/// <param name="caption">name in column header</param>
		/// <returns>ICheckBoxColumn</returns>
		ICheckBoxColumn CreateNewCheckBoxColumn(ResourceString caption);

		/// <summary>
		/// Creates a new column with radio button cells.
		/// </summary>
		/// <param name="caption">name of the column in the header</param>
		/// <returns>ICheckBoxColumn</returns>
		IRadioButtonColumn CreateNewRadioButtonColumn(ResourceString caption);

		/// <summary>
		/// Creates a new datagrid column group.
		/// </summary>
		/// <param name="groupName"></param>
		/// <returns></returns>
		IDataGridColumnGroup CreateNewDataGridColumnGroup(string groupName);
		#region Datasource :: Import & Export

		/// <summary>
		/// 	Since the DataGridSheet is just a UI object it is necessary to bind it
		/// 	to a data source to allow it to display and/or edit underlying data.
		/// 	If on a whole, the datasource does not support the ability of the grid
		/// 	the NotSupportedException exception will be thrown.
		/// 	On the other hand, this is the only way of viewing the data in
		/// 	the DataGridSheet object.
		/// </summary>
		/// <value></value>
		object Datasource { get; set; }
		/// <summary>
		/// Forces a redisplay/repopulation of the grid from the datasource.
		/// </summary>
		/// <param name="worksheet"></param>
		void PopulateFromWorksheet(IWorksheet worksheet);
		#endregion
		#region Columns-related Properties

		/// <summary>
		/// Returns the total number of rows in the underlying data object.
		/// In a Worksheet, this is the total number of ROWS, not just
		/// the number of rows in the current filter.
		/// </summary>
		int								RowCount { get; }

		/// <summary>
		/// 	Gets/sets whether or not the Column header is visible
		/// </summary>
		bool							RowHeaderVisible { get; set; }
		/// <summary>
		/// 	Gets/sets whether or not the Column header is visible
		/// </summary>
		bool							ColumnHeaderVisible { get; set; }
		/// <summary>
		/// 	Gets/sets whether or not user can change column attributes
		/// 	like columns, column widths, column moving, resizing etc.
		/// 
		/// 	If set to true a GridOperationNotSupportedException exception will
		/// 	be thrown if the caller tries to modify the columns or the column attributes.
		/// </summary>
		bool							RestrictColumns { get; set; }
		/// <summary>
		/// 	Gets/sets whether or not user can change rows (write mode) if
		/// 	underlying datasource is editable or is read only.
		/// 
		/// 	NOTE: this setting  will affect the operation of the underlying control as
		/// 	well state of the row indiactor. So, please read the documentation of this
		/// 	method.
		/// </summary>
		bool							RestrictRows { get; set; }

		#endregion

		#region Gets/Sets RestrictRows methods
		/// <summary>
		/// This method ahs the responsibility of raising the InvalidOperationException
		/// exception if a caller tries to call the SetRestrictRows method without having
		/// properly sorted the underlying datasource
		/// </summary>
		/// <returns></returns>
		bool							GetRestrictRows();

		/// <summary>
		/// 	You should call this method rather than rows[0].Selected = true;
		/// 	The reason being if the underying datastore has zero rows, then a
		/// 	GridOperationNotSupportedException exception will be thrown.
		/// </summary>
		/// <param name="rowIndex">Gets/sets whether or not user can change rows</param>
		void							SelectSingleRow(int rowIndex);

		#endregion

		#region Gets/Sets Restrict Columm Attributes methods

		/// <summary>
		/// 	Gets/sets how a user can select something in the Sheet,
		/// 	either Single Cell or Single Row
		/// </summary>
		GridSelectionMode				CellSelectionMode { get; set; }

		/// <summary>
		/// 	Gets/sets whether or not the Sheet allows any editing of its cells
		/// </summary>
		bool							ReadOnly { get; set; }
		
		/// <summary>
		/// Gets/sets whether or not the data grid allows paste operations
		/// </summary>
		bool							AllowPasting { get; set; }
		
		/// <summary>
		/// 	Gets/sets whether or not the sheet allows rows to be resized to
		/// 	lengths that are less than the initial length that was set.  This
		/// 	must be set to false to disabled resizing.
		/// </summary>
		bool							AllowRowResize { get; set; }

		/// <summary>
		/// Gets/sets whether or not the sheet allows columns to be resized to
		/// 	lengths that are less than the initial length that was set.  This
		/// 	must be set to false to disabled resizing.
		/// </summary>
		bool							AllowColumnResize { get; set; }
		
		/// <summary>
		/// Gets/sets whether or not the sheet allows columns to be moved around.
		/// </summary>
		bool							AllowMoving { get; set; }
		
		/// <summary>
		/// Gets/sets whether or not user is allowed to move to another cell outside of the grid via
		/// Tab key.
		/// </summary>
		bool							AllowMovingOutsideByTabKey { get; set; }

		/// <summary>
		/// Gets or sets whether or not the user is allowed to select multiple rows or cells at once.
		/// </summary>
		bool							AllowMultiSelect { get; set; }
		#endregion
		#region Selection-Related methods

		/// <summary>
		/// 	Returns the Selected DataGridSheetRow
		/// </summary>
		/// <returns></returns>
		IRow							GetSelectedRow();

		#endregion

		#region Display Modification

		/// <summary>
		/// 	Returns what information is being applied to a cell's background color.
		/// </summary>
		Color							GetCellBackgroundColor(WorksheetCell cell);

		/// <summary>
		/// 	Returns what information is being applied to a cell's background foreground.
		/// </summary>
		Color							GetCellForegroundColor(WorksheetCell cell);

		/// <summary>
		/// 	Allows the setting of the font color of a specific cell.
		/// </summary>
		void							SetCellColor(WorksheetCell cell, Color backgroundColor, Color foregroundColor);

		/// <summary>
		/// 	Removes any changes to the look and feel of the selected cell
		/// </summary>
		/// <param name="cell">B2WorksheetCell</param>
		void							ResetCellColor(WorksheetCell cell);

		#endregion

		#endregion
		#region Context-Related Methods

		

		/// <summary>
		/// 	Gets/sets whether or not formla supports is enabled
		/// </summary>
		bool							FormulaSupportEnabled { get; set; }

		/// <summary>
		/// 	Gets/sets whether or not the datagrid supports it's own Edit/UndoRedo menu
		/// 	
		/// 	The default should be set to true, and the only time we set it to false is
		/// 	is the grid is being used inside something that already has an Edit/Undo/Redo menu
		/// 
		/// 	See AppForm.UpdateMenus and AppForm.UpdateUndoRedoMenu
		/// </summary>
		bool							SupportsEditMenu { get; set; }

		/// <summary>
		/// 	Gets/Sets how high the DataGridSheetColumnHeaders are
		/// </summary>
		int								HeaderHeight { get; set; }

		/// <summary>
		/// Gets/Sets the number of frozen columns.
		/// </summary>
		int								FrozenColumnCount { get; set; }

		/// <summary>
		/// 	Gets/Sets the popup menu of the DataGridSheet
		/// </summary>
		IMenu							PopupMenu { get; set; }

		/// <summary>
		/// 	Gets/sets whether or not the context menu is displayed
		/// </summary>
		bool							DisplayContextMenu { get; set; }

		#endregion

		#region Copy-Paste Drag & Drop
		/// <summary>
		/// Raised when the results of CanCut, CanCopy or CanPaste may have changed, so menus can
		/// refresh.
		/// </summary>
		event EventHandler				CutCopyPasteStateChanged;

		/// <summary>
		/// 	Gets/sets what color is produced when a cell is made read-only
		/// </summary>
		Color							ReadOnlyBackColor { get; set; }

		/// <summary>
		/// True while a cell editor is open; EndEdit commits the edit and CancelEdit throws it
		/// away.
		/// </summary>
		bool							IsEditing { get; }
		bool							EndEdit();
		void							CancelEdit();
		/// <summary>
		/// Check these before calling the matching action.
		/// </summary>
		bool							CanPaste();
		bool							CanCopy();
		bool							CanCut();
		bool							CanFreeze();

		bool							Cut();
		bool							Copy();
		/// <summary>
		/// Pastes values only; PasteFormulas keeps the formulas.
		/// </summary>
		bool							PasteValues();
		bool							PasteFormulas();
		/// <summary>
		/// Freezes panes at the current position; IsUserFrozen tells a freeze set by the user apart
		/// from FrozenColumnCount.
		/// </summary>
		bool							Freeze();
		bool							IsUserFrozen();
		bool							CanUndo();
		bool							CanRedo();
		void							Undo();
		void							Redo();

		/// <summary>
		/// Adjust the column widths of the entire sheet to fit contents.
		/// </summary>
		void AdjustColumnsToFitData();

		#endregion Copy-Paste Drag & Drop
	}
}
