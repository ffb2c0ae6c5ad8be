namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Shape of a point marker.
    /// </summary>
    public enum MarkerDisplayStyle
    {
        Circle
    }
}
