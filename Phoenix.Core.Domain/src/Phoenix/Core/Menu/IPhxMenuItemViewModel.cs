/*
 * Exposes a menu item for display: selected and focused flags, render mode, title, a style
 * view-state image selector and the resolved image, the underlying IPhxMenuItem, and RequestFocus;
 * it also inherits IPhxDoubleBuffer.
 */
using Phoenix.Core.Carousels;
using Phoenix.Core.Theme;

namespace Phoenix.Core.Menu;

public interface IPhxMenuItemViewModel : IPhxDoubleBuffer
{
    bool Selected { get; set; }

    bool Focused { get; set; }

    PhxMenuItemRenderMode RenderMode { get; }

    IFormattedText Title { get; }

    IPhxStyleViewState<PhxImageViewInfo> ImageSelector { get; }

    PhxImageViewInfo Image { get; }

    IPhxMenuItem Item { get; }

    void RequestFocus();
}
