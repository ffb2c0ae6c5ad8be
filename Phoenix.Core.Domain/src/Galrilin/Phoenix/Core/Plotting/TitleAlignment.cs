namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Alignment of a plot title.
    /// </summary>
    public enum TitleAlignment
    {
        TopCenter
    }
}
