namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// A stripe line drawn across an axis.
    /// </summary>
    public interface IStripeLine
    {
    }
}
