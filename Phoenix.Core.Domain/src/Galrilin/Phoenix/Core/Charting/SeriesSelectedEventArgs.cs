/*
 * Series selection data: adds the selected series to the chart area stored by the base class.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public class SeriesSelectedEventArgs : ChartAreaSelectedEventArgs
    {
        ISeries series;
        public SeriesSelectedEventArgs(IChartArea chartArea, ISeries series) : base (chartArea)
        {
            this.series = series; 
        }

        public ISeries Series
        {
            get { return series; }
        }
    }
}
