/*
 * Settable description of one data file column: its type, name, format string and position.
 */
using System;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IDataFileColumn
    {
        Type DataType { get; set; }

        string ColumnName { get; set; }

        string DataFormat { get; set; }

        int ColumnPosition { get; set; }
    }
}
