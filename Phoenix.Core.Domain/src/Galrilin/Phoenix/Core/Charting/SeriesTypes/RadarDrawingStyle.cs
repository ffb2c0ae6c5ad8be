/*
 * Radar series drawing styles; Area has value zero and is the default.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum RadarDrawingStyle
    {
        Area,
        Line,
        Marker
    }
}
