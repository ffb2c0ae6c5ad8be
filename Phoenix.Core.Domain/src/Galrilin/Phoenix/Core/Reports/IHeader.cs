namespace Galrilin.Phoenix.Core.Reports
{
    /// <summary>
    /// The header of a report page.
    /// </summary>
    public interface IHeader
    {
    }
}
