namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Signature of the SeriesAdded event.
    /// </summary>
    public delegate void SeriesAddedEventHandler(object sender, SeriesAddedEventArgs e);
}
