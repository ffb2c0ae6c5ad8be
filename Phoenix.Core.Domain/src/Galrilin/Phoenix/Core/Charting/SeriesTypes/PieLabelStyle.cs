/*
 * Pie label placements; Disabled comes first, so it is the zero default value.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum PieLabelStyle
    {
        Disabled,
        Inside,
        Outside,
        Ellipse
    }
}
