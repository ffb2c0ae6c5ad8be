/*
 * Extends the area series contract with a float line tension setting.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface ISplineAreaSeries : IAreaSeries
    {
        float LineTension { get; set; }
    }
}
