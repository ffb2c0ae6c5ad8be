namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Alignment of labels inside a funnel.
    /// </summary>
    public enum FunnelInnerLabelAlignment
    {
    }
}
