namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The order in which series points are sorted.
    /// </summary>
    public enum SeriesSortOrder
    {
        XValue
    }
}
