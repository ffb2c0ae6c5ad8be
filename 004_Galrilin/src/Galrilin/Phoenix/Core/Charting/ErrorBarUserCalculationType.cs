namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// How user given error bar values are applied.
    /// </summary>
    public enum ErrorBarUserCalculationType
    {
        Absolute
    }
}
