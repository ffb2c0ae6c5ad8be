/*
 * Handler signature named for removing control panels, with the same ControlPanelEventArgs.
 */
namespace Galrilin.Phoenix.Core.UI
{
	public delegate void ControlPanelRemovedEventHandler(object sender, ControlPanelEventArgs e);
}
