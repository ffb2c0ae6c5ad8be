namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The delegate that executes when a chart title is selected.
    /// </summary>
    /// <param name="sender">The object that fires the OnChartTitleSelected event.</param>
    /// <param name="e">The additional information of the selection.</param>
    public delegate void ChartTitleSelectedEventHandler(object sender, ChartTitleSelectedEventArgs e);
}
