namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Where bar labels are placed.
    /// </summary>
    public enum BarLabelStyle
    {
    }
}
