namespace Galrilin.Phoenix.Core.WordExport
{
  /// <summary>
  /// An interface that supports single tables (which substantially cuts out a lot of complexity with headings)
  /// </summary>
  public interface ISingleTableWordExportable
  {
    /// <summary>
    /// Returns the Word-exportable table that represents the entire table, or null to exclude
    /// it from export (for instance, because it is too large)
    /// </summary>
    IWordExportableTable GetWordExportableTable();
  }
}
