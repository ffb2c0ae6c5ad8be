namespace Phoenix.UI.Components.Shared.Toolbar;

/// <summary>
/// The toolbar's icon sets: the basic one on the Home, USB transfer and Settings tabs, the
/// advanced one (with print and export) on the Curves and Events tabs.
/// </summary>
public enum EnumToolbarTabType
{
    E_TOOLBAR_BASIC = 0,
    E_TOOLBAR_ADVANCED,
}
