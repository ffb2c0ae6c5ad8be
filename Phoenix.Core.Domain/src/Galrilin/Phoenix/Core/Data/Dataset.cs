/*
 * Event argument types for worksheet notifications: DataChangedEventArgs reports a changed cell
 * together with its old value, and CellFoundEventArgs carries a found cell plus two settable
 * flags.
 */
using Galrilin.Phoenix.Core.Types;
using System;

namespace Galrilin.Phoenix.Core.Data
{
    public class DataChangedEventArgs : EventArgs
    {
        #region "Constructors"
        /// <summary>
        /// Only the references and the old value are stored; the current value is read from the
        /// worksheet on demand.
        /// </summary>
        public DataChangedEventArgs(IWorksheet worksheet, IRow row, IColumn column, object oldValue)
        {
            this.worksheet = worksheet;
            this.row = row;
            this.column = column;
            this.oldValue = oldValue;
        }
        #endregion

        #region "Properties"
        private IWorksheet worksheet;
        public IWorksheet Worksheet
        {
            get { return this.worksheet; }
        }

        private IRow row;
        public IRow Row
        {
            get { return this.row; }
        }

        private IColumn column;
        public IColumn Column
        {
            get { return this.column; }
        }

        private object oldValue;
        public object OldValue
        {
            get { return this.oldValue; }
        }

        /// <summary>
        /// Read from the worksheet at each access, so if the cell changes again after the event is
        /// raised, this returns the newer value, not the one that triggered the event.
        /// </summary>
        public object Value
        {
            get { return worksheet[column, row]; }
        }

        public double? ValueAsDouble
        {
            get { return this.worksheet.AsDouble(column, row); }
        }

        public int? ValueAsInt
        {
            get { return this.worksheet.AsInt(column, row); }
        }
        #endregion
    }

    public class CellFoundEventArgs : EventArgs
    {
        #region "Constructors"
        public CellFoundEventArgs(WorksheetCell cell)
        {
            this.cell = cell;
        }
        #endregion

        #region "Properties"
        private WorksheetCell cell;
        public WorksheetCell Cell
        {
            get { return this.cell; }
        }

        /// <summary>
        /// IsReplaceAll and UseViewRowNumber default to false and, unlike Cell, can be changed
        /// after construction.
        /// </summary>
        private bool isReplaceAll;
        public bool IsReplaceAll
        {
            get { return this.isReplaceAll; }
            set { this.isReplaceAll = value; }
        }

        public bool UseViewRowNumber { get; set; }
        #endregion
    }
}
