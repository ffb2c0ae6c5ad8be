/*
 * Tab view model that exposes whether the catalog page shows as a carousel or a tab.
 */
namespace Phoenix.Core.Carousels;

public interface IPhxCatalogPageViewModel : IPhxTabViewModel
{
    PhxCatalogPageDisplayMode DisplayMode { get; }
}
