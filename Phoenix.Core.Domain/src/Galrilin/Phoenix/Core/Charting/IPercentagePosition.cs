namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// A position given in percent of the chart area.
    /// </summary>
    public interface IPercentagePosition
    {
    }
}
