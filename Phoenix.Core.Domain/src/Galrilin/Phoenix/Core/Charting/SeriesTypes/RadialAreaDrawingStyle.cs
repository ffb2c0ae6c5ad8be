/*
 * Shape of a radial series area, either Circle or Polygon; Circle is the zero default.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum RadialAreaDrawingStyle
    {
        Circle,
        Polygon
    }
}
