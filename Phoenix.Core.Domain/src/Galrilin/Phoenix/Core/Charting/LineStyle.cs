namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Dash style of a line or border.
    /// </summary>
    public enum LineStyle
    {
        NotSet,
        Solid
    }
}
