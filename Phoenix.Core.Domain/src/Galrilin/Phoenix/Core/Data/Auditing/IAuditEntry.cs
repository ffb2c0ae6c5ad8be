using System;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects;


namespace Galrilin.Phoenix.Core.Data.Auditing
{
	#region Audit types
	/// <summary>
	/// Kinds of column changes that are audited.
	/// </summary>
	public enum ColumnAuditType
	{
		/// <summary>
		/// Stored in IDataColumnAuditEntry.AuditType, so one entry type serves every kind of column
		/// change.
		/// </summary>
		Added,
		Removed,
		/// <summary>
		/// Renamed, Reordered and UnitChanged each have a derived entry interface holding the old
		/// and new values.
		/// </summary>
		Renamed,
		Reordered,
		/// <summary>
		/// Has no derived entry; DataType on IDataColumnAuditEntry carries the column type.
		/// </summary>
		DataTypeChanged,
		UnitChanged
	}

	/// <summary>
	/// Kinds of ranges that are audited.
	/// </summary>
	public enum RangeAuditType
	{
		/// <summary>
		/// Tells IDataClearedAuditEntry what shape of range was cleared: one cell, a column, a row
		/// or a block.
		/// </summary>
		Cell,
		Column,
		Row,
		/// <summary>
		/// Range is for a block that is neither a single cell nor a whole row or column.
		/// </summary>
		Range
	}

	/// <summary>
	/// Kinds of row changes that are audited.
	/// </summary>
	public enum RowAuditType
	{
		/// <summary>
		/// Covers whole rows only; changed cell values are audited through IDataChangeAuditEntry
		/// instead.
		/// </summary>
		Added,
		Removed
	}
	#endregion

	#region IDataValuesPastedAuditEntry
	/// <summary>
	/// Audits when cell values are pasted into the Worksheet Data from the Clipboard.
	/// </summary>
	public interface IDataValuesPastedAuditEntry : IAuditEntry, IModifiable
	{
		/// <summary>
		/// Gets the data range that was pasted to.
		/// </summary>
		string Range { get; }
	}
	#endregion

	#region IDataSortAuditolEntry
	/// <summary>
	/// Audits when Worksheet Data is sorted.
	/// </summary>
	public interface IDataSortAuditEntry : IAuditEntry, IModifiable
	{
		/// <summary>
		/// A representation of how the data was sorted.
		/// </summary>
		string SortDescription { get; }
	}
	#endregion

	#region IDataCellAuditEntry
	/// <summary>
	/// Audits when Worksheet Data cell values are changed.
	/// </summary>
	public interface IDataChangeAuditEntry : IAuditEntry, IModifiable
	{
		/// <summary>
		/// The old value of the changed cell.
		/// </summary>
		object OldValue { get; }

		/// <summary>
		/// The new value of the changed cell.
		/// </summary>
		object NewValue { get; }

		/// <summary>
		/// The changed cell.
		/// </summary>
		string ChangedCell { get; }
	}
	#endregion

	#region IDataDataClearedAuditEntry
	/// <summary>
	/// Audits when Data is cleared from the Worksheet Data.
	/// </summary>
	public interface IDataClearedAuditEntry : IAuditEntry, IModifiable
	{
		/// <summary>
		/// Rows that are involved in the clear action.
		/// </summary>
		string ClearedRange { get; }

		/// <summary>
		/// The audit type.
		/// </summary>
		RangeAuditType AuditType { get; }
	}
	#endregion

	#region IDataRowAuditEntry
	/// <summary>
	/// Audits when Rows are added or removed from the Worksheet Data.
	/// </summary>
	public interface IDataRowAuditEntry : IAuditEntry, IModifiable
	{
		/// <summary>
		/// Rows that are involved in the row action.
		/// </summary>
		string Rows { get; }

		/// <summary>
		/// The audit type.
		/// </summary>
		RowAuditType AuditType { get; }
	}
	#endregion

	#region IDataColumnAuditEntry
	/// <summary>
	/// Audits when columns are added or removed from the Worksheet Data.
	/// </summary>
	public interface IDataColumnAuditEntry : IAuditEntry, IModifiable
	{
		/// <summary>
		/// The name of the column being audited.
		/// </summary>
		string ColumnName { get; }

		/// <summary>
		/// The number of the column being audited.
		/// </summary>
		int ColumnNumber { get; }

		/// <summary>
		/// The audit type.
		/// </summary>
		ColumnAuditType AuditType { get; }

		/// <summary>
		/// The type of data that the column being audited holds.
		/// </summary>
		Type DataType { get; }
	}

	/// <summary>
	/// Audits when a data column is renamed in the Worksheet Data.
	/// </summary>
	public interface IDataColumnRenamedAuditEntry : IDataColumnAuditEntry
	{
		/// <summary>
		/// New column name.
		/// </summary>
		string NewColumnName { get; }
	}

	/// <summary>
	/// Audits when a data columns has been reordered in the worksheet data.
	/// </summary>
	public interface IDataColumnReorderedAuditEntry : IDataColumnAuditEntry
	{
		/// <summary>
		/// Old column number.
		/// </summary>
		int OldColumnNumber { get; }

		/// <summary>
		/// New column number.
		/// </summary>
		int NewColumnNumber { get; }
	}

	/// <summary>
	/// Audits when a data column unit has been changed in the worksheet data.
	/// </summary>
	public interface IDataColumnUnitChangedAuditEntry : IDataColumnAuditEntry
	{
		/// <summary>
		/// Old column unit.
		/// </summary>
		string OldUnit { get; }

		/// <summary>
		/// New column unit.
		/// </summary>
		string NewUnit { get; }
	}
	#endregion
}
