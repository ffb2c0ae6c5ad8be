using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Printing;
using Galrilin.Phoenix.Core.Data.Filter;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Data.Auditing;


namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// This enum represents the place of units in Sheet data.
	/// </summary>
	/// <remarks>
	/// This is used with Sheets that have units.  It indicates where the user would
	/// like the units placed.
	/// </remarks>
	public enum UnitsPlaceEnum
	{
		/// <summary>
		/// The units should not be placed, if possible.  This option isn't always possible.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "none")]
		NoneUnits,
		/// <summary>
		/// Units shoud be placed in row.  The second row will have the variables, as that
		/// row would normally.
		/// </summary>
		/// <remarks>
		/// This option will remove the "Sheet Name" row.
		/// </remarks>
		[System.ComponentModel.DataAnnotations.Display(Name = "units_row")]
		UnitsRow,
		/// <summary>
		/// Units should be placed in the column header.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "units_header")]
		UnitsHeader
	}

	/// <summary>
	/// How consecutive delimiters are treated when reading delimited text.
	/// </summary>
	public enum MultipleDelimiterPolicy
	{
		/// <summary>
		/// Two delimiters in a row give an empty field between them, so "a,,b" reads as three
		/// fields.
		/// </summary>
		TreatAsSeparateDelimiters,
		/// <summary>
		/// A run of delimiters counts as one, so "a,,b" reads as two fields.
		/// </summary>
		TreatAsOneDelimiter
	}

	/// <summary>
	/// Office applications.
	/// </summary>
	public enum OfficeApp
	{
		Word,
		Excel,
		PowerPoint
	}

	/// <summary>
	/// Types of search criteria rules.
	/// </summary>
	public enum SearchCriteriaRuleType
	{
		Exclusion,
		Inclusion,
		Reset
	}

	/// <summary>
	/// Scope of a worksheet search.
	/// </summary>
	public enum SearchType
	{
		EntireDataset,
		Column,
		Range
	}

	/// <summary>
	/// Ways of sorting worksheet data.
	/// </summary>
	public enum SortType
	{
		/// <summary>
		/// Plain comparison, so the text "Row10" sorts before "Row2".
		/// </summary>
		Simple,
		/// <summary>
		/// Embedded numbers compare by value, so "Row2" sorts before "Row10".
		/// </summary>
		Natural
	}

	/// <summary>
	/// Special search values for worksheet views.
	/// </summary>
	public enum WorksheetViewSearchValue
	{
		All
	}

	#region IWorksheet
	/// <summary>
	/// A worksheet made up of columns and rows of data.
	/// </summary>
	[AssignableAsSource]
	[DisplayableObject]
	[FriendlyName(typeof(IWorksheet), "Galrilin.Phoenix.Core.Data.Messages", "iworksheet.friendly.name")]
	public interface IWorksheet : IStreamableObject, IObject, IWorksheetProvider, IDiagrammableObject, IAdditionalRekeyInformationProvider, ITemplateIncludable, IEventSuspendable, IPrintable
	{
		bool CaseSensitive { get; set; }

		bool RowHeightResizeToFitOnFirstDisplay { get; set; }

		IRowCollection Rows { get; }

		IRow AddRow();

		IRow AddRow( object[] values );

		/// <summary>
		/// index is the position where the new row is inserted.
		/// </summary>
		IRow AddRow( int index );

		IEnumerable<List<IRow>> GetRowSortEnumerator( ICollection<string> sortColumns );

		IEnumerable<List<IRow>> GetRowSortEnumerator( ICollection<Guid> sortColumnIds );

		void DeleteRow( IRow row );

		void DeleteRows( List<IRow> rows );

		/// <summary>
		/// Looks up by position; GetRowById looks up by the row's id instead.
		/// </summary>
		IRow GetRow( int number );

		IRow GetRowById( int id );

		void ClearRows();

		/// <summary>
		/// searchInView chooses between a position among the visible rows and a position among all
		/// rows.
		/// </summary>
		int GetPositionOfRow( IRow row, bool searchInView );

		IEnumerable<IRow> VisibleRows { get; set; }

		bool IsVisible( IRow row );

		IColumnCollection Columns { get; }

		IColumn AddColumn( string name );

		IColumn AddColumn( string name, Type dataType );

		IColumn AddColumn( string name, IUnit unit );

		IColumn AddColumn( string name, Type dataType, IUnit unit );

		IColumn InsertColumn( string name, int index );

		IColumn InsertColumn( string name, Type dataType, int index );

		IColumn InsertColumn( string name, IUnit unit, int index );

		IColumn InsertColumn( string name, Type dataType, IUnit unit, int index );

		IColumn GetColumn( string name );

		IColumn GetColumn( int number );

		IColumn GetColumn( Guid columnId );

		void RemoveColumn( IColumn column );

		void ClearColumns();

		bool CanAddRemoveColumns { get; set; }

		void ClearCells( IRange range );

		/// <summary>
		/// Both indexers reach the same cells, one by objects and one by numbers.
		/// </summary>
		object this[IColumn column, IRow row] { get; set; }

		object this[int columnNumber, int rowNumber] { get; set; }

		/// <summary>
		/// The nullable result lets a cell without a numeric value give null instead of a number.
		/// </summary>
		double? AsDouble( IColumn column, IRow row );

		double? AsDouble( int columnNumber, int rowNumber );

		int? AsInt( IColumn column, IRow row );

		int? AsInt( int columnNumber, int rowNumber );

		IRange GetRange( WorksheetCell cell1, WorksheetCell cell2 );

		IRange GetRange( IRow row1, IRow row2 );

		IRange GetRange( IColumn column1, IColumn column2 );

		/// <summary>
		/// Takes counts, not end indexes: columns 2 to 4 are startingColumnIndex 2 with columnCount
		/// 3.
		/// </summary>
		IRange GetRange( int startingColumnIndex, int columnCount, int startingRowIndex, int rowCount );

		IRange SelectedRange { get; set; }

		List<IRange> SelectedRanges { get; set; }

		IRange EmptyRange { get; }

		IWorksheet[] Split( string columnName );

		/// <summary>
		/// retainColumnIds decides whether the new worksheets keep the source column ids; the Guid
		/// overloads name the split columns by id.
		/// </summary>
		IWorksheet[] Split( string columnName, bool retainColumnIds );

		IWorksheet[] Split( string[] columnNames );

		IWorksheet[] Split( string[] columnNames, bool retainColumnIds );

		IWorksheet[] Split( Guid columnId );

		IWorksheet[] Split( Guid columnId, bool retainColumnIds );

		IWorksheet[] Split( Guid[] columnIds );

		IWorksheet[] Split( Guid[] columnIds, bool retainColumnIds );

		string[] SplitColumnNames { get; }

		object[] SplitValues { get; }

		string SplitFilter { get; }

		/// <summary>
		/// The result is itself a worksheet, so it can be filtered, sorted or shown like any other.
		/// </summary>
		IWorksheet GetUniqueValues( string columnName );

		IWorksheet GetUniqueValues( IColumn column );

		IWorksheet GetUniqueValues( string[] columnNames );

		IWorksheet GetUniqueValues( IColumn[] columns );

		void ReorderData( string sortExpression );

		void ReorderData( IComparer<IRow> comparer );

		IWorksheetMappings GlobalMappings { get; }

		/// <summary>
		/// The returned id names this search; pass it to FindNextCell to move on to the next match.
		/// </summary>
		Guid FindCell( SearchCriteria searchCriteria );

		void FindNextCell( Guid searchId );

		void GotoCell( WorksheetCell cell );

		void GotoCell( IColumn column, IRow row );

		void GotoCell( int columnNumber, int rowNumber );

		/// <summary>
		/// With replaceAll false, pass the returned id to ReplaceNextCellValue to go on match by
		/// match.
		/// </summary>
		Guid ReplaceCellValue( SearchCriteria searchCriteria, object replacementValue, bool replaceAll );

		bool ReplaceNextCellValue( Guid searchId, object replacementValue );

		[Obsolete("Use CreateAndAddWorksheetView()")]
		IWorksheetView CreateWorksheetView( string name, ICollection<IColumn> columns );

		[Obsolete("Use CreateAndAddWorksheetView()")]
		IWorksheetView CreateWorksheetView( string name, ICollection<string> columnNames );

		/// <summary>
		/// Creates the view and adds it to WorksheetViews in one step.
		/// </summary>
		IWorksheetView CreateAndAddWorksheetView( string name, ICollection<IColumn> columnNames );

		IWorksheetView CreateAndAddWorksheetView( string name, ICollection<string> columnNames );

		void RemoveWorksheetView( IWorksheetView view );

		/// <summary>
		/// Views are told apart by their column set, so this and GetWorksheetView take columns, not
		/// a name.
		/// </summary>
		bool WorksheetViewExists( ICollection<IColumn> columns );

		bool WorksheetViewExists( ICollection<string> columnNames );

		IWorksheetView GetWorksheetView( ICollection<IColumn> columns );

		IWorksheetView GetWorksheetView( ICollection<string> columnNames );

		IList<IWorksheetView> WorksheetViews { get; }

		/// <summary>
		/// values line up with the view's Columns, one value per column, in the same order.
		/// </summary>
		IList<IRow> GetRows( IWorksheetView view, ICollection<object> values );

		IList<IRow> GetRows( IWorksheetView view, IEnumerable<object> values );

		IList<IRow> GetRows( IWorksheetView view, params object[] values );

		event EventHandler<DataChangedEventArgs> DataChanged;
		event EventHandler<CellChangedEventArgs> CellContainsInvalidValueChanged;
		event EventHandler<RowEventArgs> RowDeleting;
		event EventHandler RowDeleted;
		event EventHandler RowsCleared;
		event EventHandler<RowEventArgs> RowAdded;
		event EventHandler<RowSelectedEventArgs> RowSelected;
		event EventHandler<ColumnChangedEventArgs> ColumnDisplayFormatChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnDataTypeChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnDisplayCaptionChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnDisplayWidthChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnUnitChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnValidColumnValuesChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnVisibleChanged;
		event EventHandler WorksheetDataChanged;

		/// <summary>
		/// Lets a caller raise WorksheetDataChanged on demand.
		/// </summary>
		void NotifyOfWorksheetDataChange();

		event EventHandler DisplayHeaderHeightChanged;
		event EventHandler<SearchCriteriaRuleChangedEventArgs> SearchCriteriaRuleChanged;
		event EventHandler<SearchCriteriaRuleEventArgs> SearchCriteriaRuleRemoved;
		event EventHandler<SearchCriteriaRuleEventArgs> SearchCriteriaRuleAdded;
		event EventHandler OperationalObjectModeChanged;
		event EventHandler SelectedRangeChanged;
		event EventHandler<CellFoundEventArgs> CellFound;
		event EventHandler FilterChanged;
		event EventHandler SortChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnOrderChanged;
		event EventHandler<ColumnChangedEventArgs> ColumnAdded;
		event EventHandler<ColumnChangedEventArgs> ColumnRemoved;
		event EventHandler<ColumnNameChangedEventArgs> ColumnNameChanged;
		event EventHandler<RowEventArgs> RowTagChanged;
		event EventHandler DataLoaded;
		event EventHandler RestrictNewRowInUIChanged;

		void PopulateColumnWithExpression( IColumn column, string expression );

		void PopulateColumnWithExpression( string columnName, string expression );

		object Evaluate( string expression );

		/// <summary>
		/// rowNumber gives the row against which column references in the expression are read.
		/// </summary>
		object Evaluate( int rowNumber, string expression );

		DataTable AsDataTable();

		DataView AsDataView();

		string WorksheetName { get; set; }

		IWorkbook Workbook { get; }

		byte[] XlsData { get; set; }

		string Filter { get; set; }

		/// <summary>
		/// forceNumeric makes the value be compared as a number rather than as text.
		/// </summary>
		IFilterCriteria CreateFilter( string columnName, object value, ComparisonType comparison, bool forceNumeric );

		IFilterCriteria CreateFilter( string columnName, object value, ComparisonType comparison );

		IFilterCriteria CreateFilter( IColumn column, object value, ComparisonType comparison, bool forceNumeric );

		IFilterCriteria CreateFilter( IColumn column, object value, ComparisonType comparison );

		void ApplyFilter( IFilterCriteria filterCriteria );

		string Sort { get; set; }

		SortType SortType { get; set; }

		/// <summary>
		/// hasUnitLine defaults to false, so unless asked no units line is written.
		/// </summary>
		void SaveToAsciiFile( string fileName, char delimiter, bool hasUnitLine = false );

		void SaveToAsciiFile( AsciiFileSaveProperties asciiFileProperties );

		IRow SelectFirstRow( string filterCriteria );

		string OperationalObjectMode { get; set; }

		int DisplayHeaderHeight { get; set; }

		bool RestrictNewRowInUI { get; set; }

		string GetNewColumnName( string baseName );

		void BeginLoadData();

		/// <summary>
		/// Pair every call with EndLoadData; disableAuditing lets a bulk load skip the audit
		/// entries.
		/// </summary>
		void BeginLoadData( bool disableAuditing );

		void EndLoadData();

		void CleanWorksheet();

		void AuditPasteRange( IRange range );

		void AuditFillRange( IRange sourceRange, IRange destinationRange );

		void AuditDataCleared( IRange range );

		void AuditRow( IRange range, RowAuditType auditType );

		/// <summary>
		/// rowNumbers takes the rows as text, matching the string Rows of IDataRowAuditEntry.
		/// </summary>
		void AuditRow( string rowNumbers, RowAuditType auditType );

		void AuditRow( int rowNumber, RowAuditType auditType );

		void AuditColumn( IColumn column, ColumnAuditType auditType );

		/// <summary>
		/// Only the old unit is passed, since the new one is already on the column.
		/// </summary>
		void AuditColumnUnitChanged( IColumn column, IUnit oldUnit );

		/// <summary>
		/// Takes name, number and type directly, so it needs no live IColumn.
		/// </summary>
		void AuditColumn( string columnName, int columnNumber, ColumnAuditType auditType, Type dataType );

		DateTime LastViewTime { get; set; }

		bool TrimData { get; set; }

		void StreamRow( object[] values );

		Guid TableId { get; }

		/// <summary>
		/// Decides whether events are held back between BeginLoadData and EndLoadData.
		/// </summary>
		bool SuspendEventsOnLoadData { get; set; }

		bool InMemoryMode { get; }

		/// <summary>
		/// Pair with EndInMemoryMode; InMemoryMode reports whether such a pair is open.
		/// </summary>
		void BeginInMemoryMode();

		void EndInMemoryMode();
	}
	#endregion

	#region Phoenix global context tree
	/// <summary>
	/// Implemented by diagram objects, which help provide sheets to views, like tables for graphs.
	/// </summary>
	public interface IWorksheetProvider
	{
		/// <summary>
		/// Returns a sheet.
		/// </summary>
		/// <returns>a sheet</returns>
		IWorksheet GetWorksheet();
	}
	#endregion

	#region IWorksheetView

	/// <summary>
	/// A view of a worksheet
	/// </summary>
	public interface IWorksheetView
	{
		/// <summary>
		/// Gets the view name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the columns that make up this view.
		/// </summary>
		IList<IColumn> Columns { get; }

		/// <summary>
		/// Gets or sets a bool indicating if this is the active view of the worksheet.
		/// </summary>
		/// <remarks>
		/// Setting the Active view on the worksheet enables the user to get at the worksheet
		/// Rows that belong to the view and thus cause the worksheet to display only a subset of
		/// the full worksheet.  For example, if you have a worksheet that has columns, A, B, C, D, E
		/// and create a view for A, B, and C, then set the view active the worksheet will display only
		/// rows that contain unique combinations of A, B, and C, and will display only columns A, B, and C.
		/// </remarks>
		bool Active { get; set; }

		/// <summary>
		/// Gets or sets the sort expression that should be applied to rows in the view.
		/// </summary>
		/// <remarks>
		/// The sort expression can only contain columns in the view.  If the sort expression is set to 
		/// A column that doesn't exist in the view, then it is ignored during sorting.
		/// </remarks>
		string Sort { get; set; }

		/// <summary>
		/// Gets the worksheet associated with this view.
		/// </summary>
		/// <remarks>
		/// This property is null if the view is currently detached from a sheet.
		/// </remarks>
		IWorksheet Worksheet { get; }

		/// <summary>
		/// Gets unique value combinations in the underlying worksheet using the columns in this view.
		/// </summary>
		IList<IList<object>> GetUniqueValueCombinations();

		/// <summary>
		/// Gets unique value combinations in the underlying worksheet using the columns in this view and applying a sort.
		/// </summary>
		IList<IList<object>> GetSortedUniqueValueCombinations();

		/// <summary>
		/// Gets the rows that contain specific values for the view's columns.
		/// </summary>
		/// <remarks>
		/// The number of values provided must correspond to the Column.Count property.
		/// </remarks>
		IList<IRow> GetRows( IEnumerable<object> values );
	}
	#endregion
}
