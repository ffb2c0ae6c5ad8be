/*
 * Reports a WasSelected flag, the SelectedObject, and an IsNewObject flag as read-only values.
 */
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IObjectSelectorResult
    {
        bool WasSelected { get; }
        IObject SelectedObject { get; }
        bool IsNewObject { get; }
    }
}
