namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The side of the chart area that the legend docks to.
    /// </summary>
    public enum LegendDocking
    {
        Right
    }
}
