namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Side of the funnel for outside labels.
    /// </summary>
    public enum FunnelOutsideLabelPlacement
    {
    }
}
