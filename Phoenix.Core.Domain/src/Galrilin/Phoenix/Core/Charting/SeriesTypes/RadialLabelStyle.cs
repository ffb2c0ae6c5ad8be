/*
 * Radial label orientations, led by Auto as the zero default value.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum RadialLabelStyle
    {
        Auto,
        Circular,
        Horizontal,
        Radial
    }
}
