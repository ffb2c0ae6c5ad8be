namespace Galrilin.Phoenix.Core.WordExport
{
  /// <summary>
  /// GetItemArray is indexed [rowIdx, colIdx]; NumRows and NumCols give the sizes the print manager
  /// works with, for example 3 and 4 for a [3,4] array.
  /// </summary>
  public interface IWordExportableTable
  {
    /// <summary>
    /// Gets the number of rows that this object should print to Word;
    /// the AddinUtils print manager will assume that this table should
    /// be printed with <c>numRows</c> headers in the leftmost columns and
    /// <c>numCols</c> headers in the upper rows.
    /// </summary>
    /// <returns>Number of rows</returns>
    int NumRows();

    /// <summary>
    /// Returns the number of cols that this object should print to Word; the 
    /// AddinUtils print manager will assume that this table should be printed
    /// with <c>numRows</c> headers in the leftmost columns and <c>numCols</c>
    /// headers in the upper rows.
    /// </summary>
    int NumCols();

    /// <summary>
    /// Get an item for the cell at <c>(rowIdx, colIdx)</c>; this utility will provide
    /// the default header for the table.  All other items will be rendered with
    /// default behavior for the object.
    /// </summary>
    IWordExportTableCellItem[,] GetItemArray(); 
  }
}
