namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The kind of chart series.
    /// </summary>
    public enum SeriesType
    {
        Line
    }
}
