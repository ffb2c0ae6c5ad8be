/*
 * Ways a polar series draws its points, either Line or Marker; Line is the zero default.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum PolarDrawingStyle
    {
        Line,
        Marker
    }
}
