/*
 * Marker styles for stock open and close values; Line is the zero default.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum StockOpenCloseMarkerStyle
    {
        Line,
        Triangle,
        CandleStick,
    }
}
