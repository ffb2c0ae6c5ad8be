namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Alignment of the legend along its docking side.
    /// </summary>
    public enum LegendAlignment
    {
        Center,
        AwayFromOrigin
    }
}
