namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// One point of a series.
    /// </summary>
    public interface IDataPoint
    {
    }
}
