/*
 * Declares an item with a resource-string caption, a settable selection flag, and a
 * selection-change event whose handler type is parameterised on ISelectable.
 */
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Tasking
{
    public interface ISelectable
    {
        ResourceString Caption { get; set; }
        bool Selected { get; set; }
        event ItemEventHandler<ISelectable> SelectedChanged;
    }
}
