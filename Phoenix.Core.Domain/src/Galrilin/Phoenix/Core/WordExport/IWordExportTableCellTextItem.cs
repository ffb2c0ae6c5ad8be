namespace Galrilin.Phoenix.Core.WordExport
{
  /// <summary>
  /// An option for what to print for an individual cell
  /// </summary>
  public interface IWordExportTableCellTextItem : IWordExportTableCellItem
  {
    /// <summary>
    /// Gets the text
    /// </summary>
    string GetText();
  }
}
