/*
 * Holds the chart area that the series, axis, chart-area legend and chart-area title selection
 * data all build on.
 */
using System;
namespace Galrilin.Phoenix.Core.Charting
{
    public class ChartAreaSelectedEventArgs : EventArgs
    {
        private IChartArea chartArea;
        public ChartAreaSelectedEventArgs(IChartArea chartArea)
        {
            this.chartArea = chartArea;
        }

        public IChartArea ChartArea
        {
            get { return chartArea; }
        }
    }
}
