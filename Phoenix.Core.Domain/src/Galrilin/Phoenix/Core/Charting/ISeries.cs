namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// One data series drawn in a chart area.
    /// </summary>
    public interface ISeries
    {
    }
}
