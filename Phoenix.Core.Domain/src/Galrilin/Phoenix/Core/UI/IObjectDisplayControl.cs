/*
 * Display provider for IObject that adds only a RefreshControl call.
 */
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IObjectDisplayControl : IDisplayControlProvider<IObject>
    {
        void RefreshControl();
    }
}
