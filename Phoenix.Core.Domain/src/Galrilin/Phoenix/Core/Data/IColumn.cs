/*
 * Declares a worksheet column: its Guid identity, position and name, cell access, unit and display
 * format, width, and allowed value range. It also carries nulls and a default value, valid-value
 * lists, visibility and read-only flags, and a transformation. Helpers cover numeric minimum and
 * maximum, unique values, and changing the data type.
 */
using System;
using Galrilin.Phoenix.Core.Data.Transformation;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IColumn
    {
        Guid Id { get; }

        int ColumnNumber { get; }

        string ColumnName { get; set; }

        int CellCount { get; }

        /// <summary>
        /// Cells are read and written as object, either through a row or through an integer row
        /// index.
        /// </summary>
        object this[IRow row] { get; set; }

        object this[int rowIndex] { get; set; }

        Type DataType { get; }

        IUnit Unit { get; set; }

        IDisplayFormat DisplayFormat { get; }

        string DisplayCaption { get; set; }

        void SetDisplayProperties(IColumn column);

        double GetMaximumNumericValue();
        double GetMinimumNumericValue();

        int? MaxLength { get; set; }

        ITransformation Transformation { get; set; }

        IWorksheet Worksheet { get; }

        int DisplayWidth { get; set; }

        bool AutoFitWidthToData { get; set; }

        object Tag { get; set; }

        double MinimumAllowedValue { get; set; }

        double MaximumAllowedValue { get; set; }

        bool AllowNulls { get; set; }

        object DefaultValue { get; set; }

        ValidColumnValueEntryCollection ValidColumnValues { get; }

        void AssignProperties(IColumn sourceColumn);

        void Clear();

        bool Visible { get; set; }

        bool ReadOnly { get; set; }

        void ChangeDataType(Type dataType);

        /// <summary>
        /// This overload adds an allowThread flag to the plain data type change.
        /// </summary>
        void ChangeDataType(Type dataType, bool allowThread);

        bool ValueExists(object value);

        bool IsTextSubset(IColumn otherColumn);

        System.Collections.Generic.Dictionary<string, string> GetUniqueStringValues();

        System.Collections.Generic.List<Double> GetUniqueNumericValues();

        event EventHandler VisibleChanged;
    }
}
