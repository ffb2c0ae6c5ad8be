namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// A series drawn as a filled area.
    /// </summary>
    public interface IAreaSeries : ISeries
    {
    }
}
