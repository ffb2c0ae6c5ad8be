namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Signature of the SeriesSelected and SeriesLabelsSelected events.
    /// </summary>
    public delegate void SeriesSelectedEventHandler(object sender, SeriesSelectedEventArgs e);
}
