/*
 * Extends the line series contract with a float line tension setting.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface ISplineSeries : ILineSeries
    {
        float LineTension { get; set; }
    }
}
