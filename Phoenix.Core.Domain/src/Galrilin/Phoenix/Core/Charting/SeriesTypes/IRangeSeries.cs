/*
 * Adds label position and empty-point handling to the base series; the spline range contract
 * builds on it.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IRangeSeries : ISeries
    {
        LabelPosition LabelPosition { get; set; }
        EmptyPointValueType EmptyPointValueType { get; set; }
    }
}
