namespace Galrilin.Phoenix.Core.WordExport
{
    /// <summary>
    /// One cell of a table exported to Word.
    /// </summary>
    public interface IWordExportTableCellItem
    {
    }
}
