namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Signature of the delegate that executes when a chart area is selected.
    /// </summary>
    /// <param name="sender">The object firing the event.</param>
    /// <param name="e">The additional information of the selection.</param>
    ///
    public delegate void ChartAreaSelectedEventHandler(object sender, ChartAreaSelectedEventArgs e);

}
