/*
 * Extends the rectangle-point series with which stock value labels show, an open/close marker
 * style, and which of open and close are shown.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IStockSeries : IRectangleDataPointSeries
    {
        StockLabelValueType LabelValueType { get; set; }
        StockOpenCloseMarkerStyle OpenCloseMarkerStyle { get; set; }
        StockOpenCloseVisibleState ShowOpenClose { get; set; }
    }
}
