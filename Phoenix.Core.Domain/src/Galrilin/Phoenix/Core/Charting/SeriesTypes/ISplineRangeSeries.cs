/*
 * Extends the range series contract with the same float line tension setting that the spline
 * contracts carry.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface ISplineRangeSeries : IRangeSeries
    {
        float LineTension { get; set; }
    }
}
