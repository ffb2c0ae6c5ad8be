namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// How error bar values are calculated.
    /// </summary>
    public enum ErrorBarCalculationType
    {
        User
    }
}
