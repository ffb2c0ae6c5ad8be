/*
 * Whether a stock series shows the open marker, the close marker or both; Open is the zero
 * default.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum StockOpenCloseVisibleState
    {
        Open,
        Close,
        Both
    }
}
