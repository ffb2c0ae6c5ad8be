/*
 * Icon corner or centre positions; Undefined is -1, so default(PhxCatalogItemIconPosition) is
 * TopLeft, not Undefined.
 */
namespace Phoenix.Core.Carousels;
  
public enum PhxCatalogItemIconPosition
{
    Undefined = -1,
    TopLeft = 0,
    TopRight = 1,
    BottomLeft = 2,
    BottomRight = 3,
    Center = 4
}
