namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Marker drawn at the ends of an error bar.
    /// </summary>
    public enum ErrorBarMarkerStyle
    {
        None
    }
}
