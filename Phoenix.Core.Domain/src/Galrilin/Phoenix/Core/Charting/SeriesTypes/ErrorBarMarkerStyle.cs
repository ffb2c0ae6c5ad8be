namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Marker drawn at the ends of an error bar.
    /// </summary>
    public enum ErrorBarMarkerStyle
    {
        None
    }
}
