/*
 * Selection data for a legend inside a chart area: the chart area goes to the base class, while
 * the legend and the specific legend item are kept here and exposed read-only.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public class ChartAreaLegendSelectedEventArgs : ChartAreaSelectedEventArgs
    {
        ILegend legend;
        ILegendItem legendItem;
        public ChartAreaLegendSelectedEventArgs(IChartArea chartArea, ILegend legend, ILegendItem legendItem)
            : base (chartArea)
        {
            this.legend = legend;
            this.legendItem = legendItem;
        }

        public ILegend Legend
        {
            get { return legend; }
        }

        public ILegendItem LegendItem
        {
            get { return legendItem; }
        }
    }
}
