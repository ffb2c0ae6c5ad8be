/*
 * Menu layout kinds; TabDrawer is zero and therefore the default.
 */
namespace Phoenix.Core;

public enum PhxMenuType
{
	TabDrawer,
	RadialButton,
	RadialFan,
	FloatingMenu,
	Sidebar
}
