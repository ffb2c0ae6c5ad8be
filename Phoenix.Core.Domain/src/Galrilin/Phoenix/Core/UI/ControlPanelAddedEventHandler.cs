/*
 * Handler signature named for adding control panels, with ControlPanelEventArgs as its data.
 */
namespace Galrilin.Phoenix.Core.UI
{
	public delegate void ControlPanelAddedEventHandler(object sender, ControlPanelEventArgs e);
}
