using System;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Signature of the SeriesCleared event.
    /// </summary>
    public delegate void SeriesClearedEventHandler(object sender, EventArgs e);
}
