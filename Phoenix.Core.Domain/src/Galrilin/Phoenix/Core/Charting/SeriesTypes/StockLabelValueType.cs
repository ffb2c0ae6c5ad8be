/*
 * Which of a stock point's four values a label shows; High is the zero default.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum StockLabelValueType
    {
        High,
        Low,
        Open,
        Close
    }
}
