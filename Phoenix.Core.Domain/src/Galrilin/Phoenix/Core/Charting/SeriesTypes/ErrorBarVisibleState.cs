namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Which error bars are shown.
    /// </summary>
    public enum ErrorBarVisibleState
    {
        Both
    }
}
