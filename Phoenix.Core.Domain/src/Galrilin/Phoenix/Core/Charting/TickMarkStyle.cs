namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Where tick marks are drawn.
    /// </summary>
    public enum TickMarkStyle
    {
        Outside
    }
}
