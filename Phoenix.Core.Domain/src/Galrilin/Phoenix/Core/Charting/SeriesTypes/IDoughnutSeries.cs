/*
 * Extends the pie series contract with one float setting for the doughnut radius.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IDoughnutSeries : IPieSeries
    {
        float DoughnutRadius { get; set; }
    }
}
