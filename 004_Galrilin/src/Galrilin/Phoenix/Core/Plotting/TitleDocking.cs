namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// The side of the plot that a title docks to.
    /// </summary>
    public enum TitleDocking
    {
        Top
    }
}
