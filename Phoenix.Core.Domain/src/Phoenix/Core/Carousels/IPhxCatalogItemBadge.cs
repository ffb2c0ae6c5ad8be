/*
 * Settable badge state: visibility, text, and System.Drawing colors for background and text.
 */
using System.Drawing;

namespace Phoenix.Core.Carousels
{
  public interface IPhxCatalogItemBadge
  {
    bool Visible { get; set; }
    string Text { get; set; }
    Color BackgroundColor { get; set; }
    Color TextColor { get; set; }
  }
}
