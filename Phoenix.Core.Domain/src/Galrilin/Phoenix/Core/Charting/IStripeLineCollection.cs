namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The stripe lines of an axis.
    /// </summary>
    public interface IStripeLineCollection
    {
    }
}
