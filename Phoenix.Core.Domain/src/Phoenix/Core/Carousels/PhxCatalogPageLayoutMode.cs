/*
 * Catalog page layout modes, list or tab; the default value is LIST.
 */
namespace Phoenix.Core.Carousels;

public enum PhxCatalogPageLayoutMode
{
    LIST,
    TAB
}
