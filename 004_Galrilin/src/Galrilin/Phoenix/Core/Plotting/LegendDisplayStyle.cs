namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Layout of the legend entries.
    /// </summary>
    public enum LegendDisplayStyle
    {
        Column
    }
}
