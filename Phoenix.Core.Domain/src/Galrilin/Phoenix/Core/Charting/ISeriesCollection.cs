namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The series of a chart area.
    /// </summary>
    public interface ISeriesCollection
    {
    }
}
