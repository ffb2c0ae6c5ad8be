/*
 * Constant row and column caps for xls and xlsx output, for example XlsRowLimit 65536 and
 * XlsxColumnLimit 16000.
 */
namespace Galrilin.Phoenix.Core.Data
{
    public static class ExcelLimits
    {
        public const int XlsRowLimit = 65536;
        public const int XlsColumnLimit = 256;
        public const int XlsxRowLimit = 1000000;
        public const int XlsxColumnLimit = 16000;
    }
}
