using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    /// <summary>
    /// Creates the display controls of IObject items.
    /// </summary>
    public interface IObjectDisplayControlFactory : IDisplayControlFactory<INewObjectDisplayControl, IObject>
    {
    }
}
