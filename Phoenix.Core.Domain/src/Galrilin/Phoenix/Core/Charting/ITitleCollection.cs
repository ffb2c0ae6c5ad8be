namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The titles of a chart.
    /// </summary>
    public interface ITitleCollection
    {
    }
}
