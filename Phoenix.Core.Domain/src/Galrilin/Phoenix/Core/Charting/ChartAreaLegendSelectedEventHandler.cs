/*
 * Handler signature for IChart's ChartAreaLegendSelected event and its arguments.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public delegate void ChartAreaLegendSelectedEventHandler(object sender, ChartAreaLegendSelectedEventArgs e);
}
