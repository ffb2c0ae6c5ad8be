namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Singature for event handlers of the AxisGridSelected event.
    /// </summary>
    /// <param name="sender">The object firing the event.</param>
    /// <param name="e">An AxisGridSelectedEventArgs instance providing additional information on the axis grid selection.</param>
    public delegate void AxisGridSelectedEventHandler(object sender, AxisGridSelectedEventArgs e);
}
