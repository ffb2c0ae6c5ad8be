namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// All chart elements expose a name.
    /// </summary>
    public interface IChartElement
    {
        /// <summary>
        /// Determine the unique name of the chart element.
        /// </summary>
        string Name { get; set; }
    }
}
