namespace Galrilin.Phoenix.Core.Reports
{
    /// <summary>
    /// The footer of a report page.
    /// </summary>
    public interface IFooter
    {
    }
}
