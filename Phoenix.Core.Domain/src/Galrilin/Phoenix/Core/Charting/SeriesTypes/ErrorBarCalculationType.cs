namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// How error bar values are calculated.
    /// </summary>
    public enum ErrorBarCalculationType
    {
        User
    }
}
