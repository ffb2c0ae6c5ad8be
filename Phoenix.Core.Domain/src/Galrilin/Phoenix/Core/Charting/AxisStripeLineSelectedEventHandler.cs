namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Singature for event handlers of the AxisStripeLineSelected event.
    /// </summary>
    /// <param name="sender">The object firing the event.</param>
    /// <param name="e">An AxisStripeLineSelectedEventArgs instance providing additional information on the axis stripe line selection.</param>
    public delegate void AxisStripeLineSelectedEventHandler(object sender, AxisStripeLineSelectedEventArgs e);
}
