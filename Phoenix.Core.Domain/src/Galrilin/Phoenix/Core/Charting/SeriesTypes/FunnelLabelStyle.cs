namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Where funnel labels are placed.
    /// </summary>
    public enum FunnelLabelStyle
    {
    }
}
