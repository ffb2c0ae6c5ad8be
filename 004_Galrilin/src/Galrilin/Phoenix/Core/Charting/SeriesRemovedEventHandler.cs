namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Signature of the SeriesRemoved event.
    /// </summary>
    public delegate void SeriesRemovedEventHandler(object sender, SeriesRemovedEventArgs e);
}
