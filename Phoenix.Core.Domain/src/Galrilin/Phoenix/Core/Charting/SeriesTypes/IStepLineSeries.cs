/*
 * Adds label position and empty-point handling to the base series, the same two members that the
 * line and point contracts declare.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IStepLineSeries : ISeries
    {
        LabelPosition LabelPosition { get; set; }
        EmptyPointValueType EmptyPointValueType { get; set; }
    }
}
