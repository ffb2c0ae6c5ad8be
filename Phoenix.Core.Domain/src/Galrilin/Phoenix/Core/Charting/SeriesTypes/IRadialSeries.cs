/*
 * Base contract for both the polar and radar series, adding an area drawing style, a label style,
 * label position and empty-point handling.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IRadialSeries : ISeries
    {
        RadialAreaDrawingStyle AreaDrawingStyle { get; set; }
        RadialLabelStyle CircularLabelStyle { get; set; }
        LabelPosition LabelPosition { get; set; }
        EmptyPointValueType EmptyPointValueType { get; set; }
    }
}
