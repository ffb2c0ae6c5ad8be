namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// A group of legend entries.
    /// </summary>
    public interface ILegendItemGroup
    {
    }
}
