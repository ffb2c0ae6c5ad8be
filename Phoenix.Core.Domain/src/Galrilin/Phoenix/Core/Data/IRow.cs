using System;

namespace Galrilin.Phoenix.Core.Data
{
    /// <summary>
    /// Single worksheet row; cells are reached by column index or column object.
    /// </summary>
    public interface IRow
    {
        int CellCount { get; }
        int Height { get; set; }
        /// <summary>
        /// Id is fixed for the row, while RowPosition tracks where the row now sits in its
        /// worksheet.
        /// </summary>
        int Id { get; }
        IWorksheet Worksheet { get; }
        int RowPosition { get; }
        object Tag { get; set; }

        // Support InvalidValue by row-column
        bool GetContainsInvalidValue(int columnNumber);
        /// <summary>
        /// A cell can be flagged as holding an invalid value without its value being changed.
        /// </summary>
        bool GetContainsInvalidValue(IColumn column);
        void SetContainsInvalidValue(int columnNumber, bool containsInvalidValue);
        void SetContainsInvalidValue(IColumn column, bool containsInvalidValue);

        // Support Row-level Tag
        event EventHandler<RowEventArgs> RowTagChanged;

        // Support Row-level data
        event EventHandler<RowChangingEventArgs> RowChanging;
        /// <summary>
        /// RowChanging comes before the change and RowChanged after it.
        /// </summary>
        event EventHandler<RowEventArgs> RowChanged;

        // Allow indexing by column or cell
        object this[IColumn column] { get; set; }
        object this[int colIndex] { get; set; }

        object GetCellTag(int columnNumber);
        void SetCellTag(int columnNumber, object tag);
        object GetCellTag(IColumn column);
        void SetCellTag(IColumn column, object tag);

        // Convenience methods
        // Expects an array of values with 1:1 mapping to worksheet columns by colIndex
        void SetValues(object[] values);
        /// <summary>
        /// Returns one value per worksheet column, in column index order.
        /// </summary>
        object[] GetValues();

        /// <summary>
        /// Returns a copy; the original row stays unchanged.
        /// </summary>
        IRow DuplicateRow();
        void Clear();

        /// <summary>
        /// RowDeleting comes before the delete and RowDeleted after it.
        /// </summary>
        event EventHandler<RowDeletingEventArgs> RowDeleting;
        event EventHandler<RowEventArgs> RowDeleted;
    }
}
