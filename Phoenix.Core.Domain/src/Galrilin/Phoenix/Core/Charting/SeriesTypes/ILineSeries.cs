/*
 * Adds a label position setting and an empty-point handling setting to the base series contract.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface ILineSeries : ISeries
    {
        LabelPosition LabelPosition { get; set; }
        EmptyPointValueType EmptyPointValueType { get; set; }
    }
}
