namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// One entry of a legend.
    /// </summary>
    public interface ILegendItem
    {
    }
}
