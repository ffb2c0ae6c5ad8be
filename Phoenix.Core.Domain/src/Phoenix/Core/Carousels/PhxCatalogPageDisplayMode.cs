/*
 * Catalog page display modes, carousel or tab; the default value is CAROUSEL.
 */
namespace Phoenix.Core.Carousels;

public enum PhxCatalogPageDisplayMode
{
    CAROUSEL,
    TAB
}
