/*
 * Whether a catalog with no content is hidden or shows an error message.
 */
namespace Phoenix.Core.Carousels;

public enum PhxCatalogNoContentMode
{
    Hide,
    ErrorMessage
}
