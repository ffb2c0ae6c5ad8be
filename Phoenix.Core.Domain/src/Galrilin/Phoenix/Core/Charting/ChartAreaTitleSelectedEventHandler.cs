namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The delegate that executes when a chart area title is selected.
    /// </summary>
    /// <param name="sender">The object that fires the OnChartAreaSelected event.</param>
    /// <param name="e">The additional information of the selection.</param>
    public delegate void ChartAreaTitleSelectedEventHandler(object sender, ChartAreaTitleSelectedEventArgs e);
}
