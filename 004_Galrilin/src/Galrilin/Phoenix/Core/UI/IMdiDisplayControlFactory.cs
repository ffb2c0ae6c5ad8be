namespace Galrilin.Phoenix.Core.UI
{
    /// <summary>
    /// Creates the MDI display controls of plain objects.
    /// </summary>
    public interface IMdiDisplayControlFactory : IDisplayControlFactory<IMdiObjectDisplayControl, object>
    {
    }
}
