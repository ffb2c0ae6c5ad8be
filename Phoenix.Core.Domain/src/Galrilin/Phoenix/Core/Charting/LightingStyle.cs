namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Lighting of three dimensional chart areas.
    /// </summary>
    public enum LightingStyle
    {
    }
}
