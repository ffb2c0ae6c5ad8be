/*
 * Maps a MetricHint to image metrics of width and scale.
 */
namespace Phoenix.Core
{
    public interface IImageMetricFactory
    {
        IImageMetrics MetricsFor(MetricHint hint);
    }
}
