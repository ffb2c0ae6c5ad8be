namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Direction of a funnel.
    /// </summary>
    public enum FunnelStyle
    {
    }
}
