/*
 * Declares what a list entry exposes: its caption, image index, a requires-user-action flag and
 * visibility.
 */
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IListItemSupport
    {
        ResourceString Caption { get; set; }
        int ImageIndex { get; }
        bool RequiresUserAction { get; }
        bool Visible { get; set; }
    }
}
