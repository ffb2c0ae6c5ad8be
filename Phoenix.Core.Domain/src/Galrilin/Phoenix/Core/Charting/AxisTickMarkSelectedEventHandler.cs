namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Singature for event handlers of the AxisTickMarkSelected event.
    /// </summary>
    /// <param name="sender">The object firing the event.</param>
    /// <param name="e">An AxisTickMarkSelectedEventArgs instance providing additional information on the tick mark selection.</param>
    public delegate void AxisTickMarkSelectedEventHandler(object sender, AxisTickMarkSelectedEventArgs e);
}
