/*
 * Extends the rectangle-point series contract with a choice of which stock value labels show, plus
 * two System.Drawing colors, one for falling values and one for rising values.
 */
using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface ICandleStickSeries : IRectangleDataPointSeries
    {
        StockLabelValueType LabelValueType { get; set; }
        Color ValueDownColor { get; set; }
        Color ValueUpColor { get; set; }
    }
}
