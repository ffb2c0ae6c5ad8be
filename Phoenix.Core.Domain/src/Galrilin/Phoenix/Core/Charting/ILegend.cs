namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The legend of a chart or chart area.
    /// </summary>
    public interface ILegend
    {
    }
}
