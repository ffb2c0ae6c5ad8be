namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The delegate that executes when a chart legend is selected.
    /// </summary>
    /// <param name="sender">The object that fires the OnChartLegendSelected event.</param>
    /// <param name="e">The additional information of the selection.</param>
    public delegate void ChartLegendSelectedEventHandler(object sender, ChartLegendSelectedEventArgs e);
}
