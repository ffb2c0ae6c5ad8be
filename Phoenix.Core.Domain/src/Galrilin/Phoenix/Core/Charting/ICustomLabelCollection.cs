namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The custom labels of an axis.
    /// </summary>
    public interface ICustomLabelCollection
    {
    }
}
