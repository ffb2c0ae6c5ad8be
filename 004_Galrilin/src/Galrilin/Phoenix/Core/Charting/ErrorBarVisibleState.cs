namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Which error bars are shown.
    /// </summary>
    public enum ErrorBarVisibleState
    {
        Both
    }
}
