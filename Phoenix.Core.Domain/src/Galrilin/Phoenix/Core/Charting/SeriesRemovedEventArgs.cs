/*
 * Event data for a series removed from a chart, carrying the chart, chart area and series as given
 * at construction, each read-only and with no check for null.
 */
using System;

namespace Galrilin.Phoenix.Core.Charting
{
    public class SeriesRemovedEventArgs : EventArgs
    {
        private IChart chart;
        private IChartArea chartArea;
        private ISeries series;

        public SeriesRemovedEventArgs(IChart chart, IChartArea chartArea, ISeries series)
        {
            this.chart = chart;
            this.chartArea = chartArea;
            this.series = series;
        }

        public IChart Chart
        {
            get { return chart; }
        }
        public IChartArea ChartArea
        {
            get { return chartArea; }
        }
        public ISeries Series
        {
            get { return series; }
        }
    }
}
