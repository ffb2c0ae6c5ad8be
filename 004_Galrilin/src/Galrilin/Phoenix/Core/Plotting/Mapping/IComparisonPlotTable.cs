using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
    /// <summary>
    /// A table that compares plots.
    /// </summary>
    public interface IComparisonPlotTable : IObject
    {
    }
}
