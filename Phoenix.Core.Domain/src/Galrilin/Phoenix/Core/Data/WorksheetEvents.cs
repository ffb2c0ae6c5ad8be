/*
 * Defines event argument objects for cell, column and row notifications and the exception types
 * raised by worksheet operations. The event arguments store what is passed to their constructors
 * and expose it read-only. The exceptions take ResourceString messages and pass them to
 * LocalizableException, most through three constructors: message, message with inner exception,
 * and serialization. InvalidSortColumnException alone keeps extra state, a column name.
 */
using Galrilin.Phoenix.Core.Types;
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Data
{
    /// <summary>
    /// Carries only the cell that changed; unlike DataChangedEventArgs, no old value is kept.
    /// </summary>
    public class CellChangedEventArgs : EventArgs
    {
        #region "Constructors"
        public CellChangedEventArgs(WorksheetCell cell)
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
        #endregion

    }

    /// <summary>
    /// Carries only the affected column.
    /// </summary>
    public class ColumnChangedEventArgs : EventArgs
    {
        #region "Constructors"
        public ColumnChangedEventArgs(IColumn column)
        {
            this.column = column;
        }
        #endregion

        #region "Properties"
        private IColumn column;
        public IColumn Column
        {
            get { return this.column; }
        }
        #endregion
    }

    /// <summary>
    /// Takes its message as a ResourceString, which is passed unchanged to LocalizableException.
    /// </summary>
    [Serializable]
    public class CellValueOutOfBoundsException : LocalizableException
    {
        public CellValueOutOfBoundsException(ResourceString message)
            : base(message)
        {
        }

        /// <summary>
        /// Serialization constructor; this type adds no fields, so nothing beyond the base state
        /// needs restoring.
        /// </summary>
        protected CellValueOutOfBoundsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CellValueOutOfBoundsException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Same three constructors as CellValueOutOfBoundsException and no added state.
    /// </summary>
    [Serializable]
    public class DataFileNotFoundException : LocalizableException
    {
        public DataFileNotFoundException(ResourceString message)
            : base(message)
        {
        }

        protected DataFileNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DataFileNotFoundException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Message, serialization and inner-exception constructors only, all forwarding to the base.
    /// </summary>
    [Serializable]
    public class InvalidColumnException : LocalizableException
    {
        public InvalidColumnException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected InvalidColumnException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidColumnException(ResourceString resourceMessage,
                                      Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Adds no state; every constructor forwards straight to LocalizableException.
    /// </summary>
    [Serializable]
    public class InvalidUnitException : LocalizableException
    {
        public InvalidUnitException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected InvalidUnitException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidUnitException(ResourceString resourceMessage,
                                    Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Same constructor set as the other exceptions here, with no added state.
    /// </summary>
    [Serializable]
    public class InvalidSplitValueException : LocalizableException
    {
        public InvalidSplitValueException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected InvalidSplitValueException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidSplitValueException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Adds no state; its constructors only forward the message, inner exception or serialization
    /// data.
    /// </summary>
    [Serializable]
    public class InvalidFilterException : LocalizableException
    {
        public InvalidFilterException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected InvalidFilterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidFilterException(ResourceString resourceMessage,
                                      Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// The only exception here with extra state: the column name given at construction, readable
    /// through ColumnName.
    /// </summary>
    [Serializable]
    public class InvalidSortColumnException : LocalizableException
    {
        /// <summary>
        /// Starts as the empty string and is overwritten by every public constructor, with null if
        /// null is passed; the serialization constructor leaves it empty.
        /// </summary>
        private string columnName = string.Empty;

        /// <summary>
        /// Uses ResourceString.Empty as the message and no inner exception.
        /// </summary>
        public InvalidSortColumnException(string columnName)
            : this(ResourceString.Empty, columnName, null)
        {
        }

        public InvalidSortColumnException(ResourceString resourceMessage, string columnName)
            : this(resourceMessage, columnName, null)
        {
        }

        protected InvalidSortColumnException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidSortColumnException(ResourceString resourceMessage, string columnName, Exception innerException)
            : base(resourceMessage, innerException)
        {
            this.columnName = columnName;
        }

        public string ColumnName
        {
            get { return columnName; }
        }
    }

    /// <summary>
    /// Forwarding constructors only, with no added state.
    /// </summary>
    [Serializable]
    public class IncompatibleColumnException : LocalizableException
    {
        public IncompatibleColumnException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected IncompatibleColumnException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IncompatibleColumnException(ResourceString resourceMessage,
                                           Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Same three forwarding constructors as the other exceptions, with no added state.
    /// </summary>
    [Serializable]
    public class PivotInformationException : LocalizableException
    {
        public PivotInformationException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected PivotInformationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public PivotInformationException(ResourceString resourceMessage,
                                         Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Adds no state; its constructors forward to LocalizableException.
    /// </summary>
    [Serializable]
    public class FileFormatHandlerMissingException : LocalizableException
    {
        public FileFormatHandlerMissingException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected FileFormatHandlerMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public FileFormatHandlerMissingException(ResourceString resourceMessage,
                                         Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Message, serialization and inner-exception constructors, with no added state.
    /// </summary>
    [Serializable]
    public class MergeWorksheetException : LocalizableException
    {
        public MergeWorksheetException(ResourceString message)
            : base(message)
        {
        }

        protected MergeWorksheetException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public MergeWorksheetException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Same forwarding constructors and no added state.
    /// </summary>
    [Serializable]
    public class RowDataException : LocalizableException
    {
        public RowDataException(ResourceString message)
            : base(message)
        {
        }

        protected RowDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public RowDataException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Forwarding constructors only; the ResourceString message is passed on unchanged.
    /// </summary>
    [Serializable]
    public class ParsingException : LocalizableException
    {
        public ParsingException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected ParsingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ParsingException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Base for row events; carries the row given at construction.
    /// </summary>
    public class RowEventArgs : EventArgs
    {
        #region "Constructors"
        public RowEventArgs(IRow row)
        {
            this.row = row;
        }
        #endregion

        #region "Properties"
        private IRow row;
        public IRow Row
        {
            get { return this.row; }
        }
        #endregion

    }

    /// <summary>
    /// Adds an int view index next to the row. Both are supplied by the raiser, so the index is not
    /// derived from the row here.
    /// </summary>
    public class RowSelectedEventArgs : RowEventArgs
    {
        #region "Constructors"
        public RowSelectedEventArgs(IRow row, int viewIndex)
            : base(row)
        {
            this.viewIndex = viewIndex;
        }
        #endregion

        #region "Properties"
        private int viewIndex;
        public int ViewIndex
        {
            get { return this.viewIndex; }
        }
        #endregion
    }
}
