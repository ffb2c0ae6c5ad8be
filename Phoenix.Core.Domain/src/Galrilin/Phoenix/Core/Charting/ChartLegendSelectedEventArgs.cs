/*
 * Legend selection data that isn't tied to a chart area: holds a legend and one of its items, both
 * fixed at construction and exposed read-only.
 */
using System;

namespace Galrilin.Phoenix.Core.Charting
{
    public class ChartLegendSelectedEventArgs : EventArgs
    {
        ILegend legend;
        ILegendItem legendItem;

        public ChartLegendSelectedEventArgs(ILegend legend, ILegendItem legendItem)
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
