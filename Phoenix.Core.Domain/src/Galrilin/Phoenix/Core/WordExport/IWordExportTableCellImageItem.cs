using System.Drawing;

namespace Galrilin.Phoenix.Core.WordExport
{
  /// <summary>
  /// An option for what to print for an individual cell
  /// </summary>
  public interface IWordExportTableCellImageItem : IWordExportTableCellItem
  {
    /// <summary>
    /// Gets the image
    /// </summary>
    Image GetImage();
  }
}
