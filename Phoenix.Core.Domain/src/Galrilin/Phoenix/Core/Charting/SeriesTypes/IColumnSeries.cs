/*
 * Extends the rectangle-point series contract with a bar label style and an empty-point value
 * setting.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IColumnSeries : IRectangleDataPointSeries
    {
        BarLabelStyle BarLabelStyle { get; set; }
        EmptyPointValueType EmptyPointValueType { get; set; }
    }
}
