/*
 * A block of worksheet cells with Top, Bottom, Left, Right, Width and Height. From methods set it
 * from one or two cells, columns or rows, or from text, and As methods read its contents as cells,
 * doubles, objects or strings.
 */
using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
    /// <summary>
    /// Clone from ICloneable returns object, so a copy must be cast back to IRange; Worksheet is
    /// settable while FirstColumn is read-only.
    /// </summary>
    public interface IRange : ICloneable
    {
        IColumn FirstColumn { get; }
        IWorksheet Worksheet { get; set; }

        IEnumerable<WorksheetCell> AsCells();
        IEnumerable<double> AsDoubles();
        IEnumerable<object> AsObjects();
        IEnumerable<string> AsStrings();

        void FromCell(WorksheetCell cell);
        void FromCells(WorksheetCell cell1, WorksheetCell cell2);
        void FromColumn(IColumn column);
        void FromColumns(IColumn column1, IColumn column2);
        void FromRow(IRow row);
        void FromRows(IRow row1, IRow row2);
        void FromString(string rangeText);
        
        bool ContainsCell(WorksheetCell cell);
        bool ContainsMultipleCells();
        bool IsEmpty();
        int Top { get; }
        int Bottom { get; }
        int Left { get; }
        int Right { get; }
        int Width { get; }
        int Height { get; }
        bool IsRows();
        bool IsCols();
        void ClearCells();
    }
}
