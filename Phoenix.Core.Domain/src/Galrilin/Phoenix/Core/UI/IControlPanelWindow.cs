/*
 * Declares a window holding a ControlPanelCollection that makes new panels through
 * CreateControlPanel, with a settable width and sort flag.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
	public interface IControlPanelWindow
	{	
		ControlPanelCollection ControlPanels { get; }
		Control Control { get; }
		IControlPanel CreateControlPanel();
		int Width { get; set; }
		bool SortControlPanels { get; set; }
	}
}
