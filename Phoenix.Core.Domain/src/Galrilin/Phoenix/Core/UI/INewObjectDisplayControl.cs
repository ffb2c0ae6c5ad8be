/*
 * Display provider for IObject with RefreshControl and a reference to its
 * IObjectDisplayControlFactory.
 */
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    public interface INewObjectDisplayControl : IDisplayControlProvider<IObject>
    {
        void RefreshControl();
        IObjectDisplayControlFactory Factory { get; }
    }
}
