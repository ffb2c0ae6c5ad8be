using Galrilin.Phoenix.Core.Charting;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Scale bound to one axis of a live plot.
    /// </summary>
    public interface IPlotScale : IPlotScaleBase
    {
        /// <summary>
        /// Plot this scale belongs to.
        /// </summary>
        IPlot Plot { get; }

        /// <summary>
        /// Gets or sets the type of axis this scale will contain.
        /// </summary>
        ScaleType ScaleType { get; }

    }
}
