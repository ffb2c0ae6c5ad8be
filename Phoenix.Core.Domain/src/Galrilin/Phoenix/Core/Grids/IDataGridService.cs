#region Namespaces
using System;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Text;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Creates grids, sheets, report grid controls and text controls, and stores their settings.
	/// </summary>
	public interface IDataGridService : IService
	{
		/// <summary>
		/// Create a "Simulation Library type DataGrid and return it to the caller
		/// </summary>
		/// <returns></returns>
		IDataGrid CreateNewDataGrid();
		/// <summary>
		/// Creates a control to hold report grid results.
		/// </summary>
		/// <returns>Rean=port grid control to hold results.</returns>
		IReportGridControl CreateNewReportGridControl();

		/// <summary>
		/// Create a "Simulation Library type DataGridSheet and return it to the caller			
		/// </summary>
		/// <returns></returns>
		IDataGridSheet CreateNewDataGridSheet();

		/// <summary>
		/// Creates a special sheet used for filtering spreadsheet rows.  Allows the user to pick
		/// lists of correlated columns and filter criteria from those columns.
		/// </summary>
		/// <returns></returns>
		IDataGridSheet CreateFilterDataGridSheet();

		/// <summary>
		/// Create a B2 Text Edit Control and returns it.
		/// </summary>
		/// <returns></returns>
		ITextControl CreateNewTextEditControl();

		/// <summary>
		/// Provides standard behavior for writing grid settings to a possibly shared user area.
		/// </summary>
		/// <param name="grid">Grid to store settings for.</param>
		/// <param name="id">Unique identifier of the storage associated with this grid.</param>
		void StoreGridSettings(IDataGrid grid, Guid id);

		/// <summary>
		/// Restores grid settings from a possibly shared user area.
		/// </summary>
		/// <param name="grid">Grid to restore settings for.</param>
		/// <param name="id">Unique identifier of the storage associated with this grid.</param>
		void RestoreGridSettings(IDataGrid grid, Guid id);
		/// <summary>
		/// mergeOrder sets where the button is placed among other toolbar buttons.
		/// </summary>
		IToolbarButton AddToolbarButton(string name, ResourceString text, int imageId, int mergeOrder, EventHandler clickHandler);

		/// <summary>
		/// Raised so subscribers can enable or disable toolbar buttons.
		/// </summary>
		event EventHandler<GridToolbarUpdateEventArgs> UpdateToolbarButtonStates;

		/// <summary>
		/// Opens a dialog for the given worksheet.
		/// </summary>
		void ShowFilterDialog(IWorksheet worksheet);
		/// <summary>
		/// Opens a dialog for the given worksheet.
		/// </summary>
		void ShowSortDialog(IWorksheet worksheet);

		/// <summary>
		/// With includeUnitsRow set, units are written as an extra row.
		/// </summary>
		void SaveInExcelFormat(IWorksheet worksheet, string path, bool includeUnitsRow, ExcelFormat excelFormat);
		/// <summary>
		/// csvSeparator defaults to null, which leaves separator detection to the loader;
		/// hasUnitsRow says whether a units row should be read.
		/// </summary>
		void LoadFromExcelFormat(IWorksheet worksheet, string path, bool hasUnitsRow, string csvSeparator = null);
		/// <summary>
		/// Lets callers check for formulas before loading a file.
		/// </summary>
		bool ExcelFileHasFormulas(string fileName);
	}
}
