/*
 * Image format choices numbered 0 to 3; JPG and JPEG remain distinct values.
 */
namespace Phoenix.Core.Domain.Entities.Reports.Enums
{
    public enum EImageExtensions
    {
        PNG,
        BMP,
        JPG,
        JPEG
    }
}
