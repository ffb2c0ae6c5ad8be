/*
 * Cascading scale style that adds a read-only ScaleType to the shared scale style base.
 */
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
    public interface IPlotScaleStyle : ICascadingStyle<IPlotScaleStyle>, IPlotScaleStyleBase
    {
        ScaleType ScaleType { get; }
    }
}
