/*
 * Defines the presentation contract for one catalog item: three text lines, an accessibility
 * label, an image, a render mode, flag-based metadata, progress, a badge and a selected state. The
 * select and meta commands can only be set from outside, while BindCommand can only be read.
 * Through IPhxDoubleBuffer, an item's state can be swapped with a back buffer.
 */
using System;
using System.Windows.Input;

namespace Phoenix.Core.Carousels
{
  /// <summary>
  /// Flags combine by bitwise OR; for example, BADGE | PLAY_BUTTON gives 0x6.
  /// </summary>
  [Flags]
  public enum PhxCatalogItemMeta : int
  {
    SEE_ALL = 0x1,
    BADGE = 0x2,
    PLAY_BUTTON = 0x4,
    INFO_BUTTON = 0x8,
    LOCK_ICON = 0x10,
    STARTOVER_BUTTON = 0x20
  }

  public enum PhxCatalogItemRenderMode
  {
    TALL_POSTER,
    NORMAL_POSTER,
    NORMAL_TV,
    SMALL_PLAY_INFO,
    NORMAL_PLAY_INFO,
    LARGE_PLAY_INFO,
    INLINE_PLAY_INFO,
    IMAGE_ONLY,
    APP,
    RECOMMENDATION,
    UNKNOWN
  }

  public interface IPhxCatalogItemViewModel : IPhxDoubleBuffer
  {
    ICommand ChainedSelectCommand { set; }
    ICommand ChainedMetaCommand { set; }

    ICommand BindCommand { get; }

    IAsset Asset { get; }
    string Line1 { get; }
    string Line2 { get; }
    string Line3 { get; }
    string AccessibilityLabel { get; }
    PhxImageViewInfo Image { get; }
    PhxCatalogItemRenderMode RenderMode { get; }
    PhxCatalogItemMeta ItemMeta { get; }
    IPhxCatalogItemProgress Progress { get; }
    IPhxCatalogItemBadge Badge { get; }

    bool Selected { get; set; }
  }
}
