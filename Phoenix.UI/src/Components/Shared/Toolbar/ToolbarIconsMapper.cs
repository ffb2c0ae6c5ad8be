using System.Collections.Generic;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Shared.Toolbar;

/// <summary>
/// Model class holding an <see cref="EnumToolbarTabType"/> and a collection of <see cref="Control"/>s.
/// A collection is used because sub region tabs have their own toolbar element (icon), though leading to the same behaviour as their parent control (on click).
/// </summary>
public class ToolbarIconsMapper
{
    public EnumToolbarTabType EToolbarTabType { get; set; }

    public List<Control> IconControls { get; set; }

    public ToolbarIconsMapper(EnumToolbarTabType eToolbarTabType, List<Control> iconControls)
    {
        EToolbarTabType = eToolbarTabType;
        // Keeps the caller's list itself rather than a copy, so the caller's later changes show
        // here; a null list is stored unchecked.
        IconControls = iconControls;
    }
}
