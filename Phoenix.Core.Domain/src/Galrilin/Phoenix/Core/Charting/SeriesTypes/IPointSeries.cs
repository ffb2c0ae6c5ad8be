/*
 * Adds label position and empty-point handling to the base series contract for point series.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IPointSeries : ISeries
    {
        LabelPosition LabelPosition { get; set; }
        EmptyPointValueType EmptyPointValueType { get; set; }
    }
}
