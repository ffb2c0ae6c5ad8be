namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Singature for event handlers of the AxisSelected event.
    /// </summary>
    /// <param name="sender">The object firing the event.</param>
    /// <param name="e">An AxisSelectedEventArgs instance providing additional information on the axis selection.</param>
    public delegate void AxisSelectedEventHandler(object sender, AxisSelectedEventArgs e);
}
