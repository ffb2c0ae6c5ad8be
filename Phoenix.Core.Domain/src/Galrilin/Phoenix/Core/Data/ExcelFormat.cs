/*
 * Excel output formats, with Excel97to2003 as the zero default.
 */
namespace Galrilin.Phoenix.Core.Data
{
    public enum ExcelFormat
    {
        Excel97to2003,
        Excel2007,
        ExcelDelimited
    }
}
