/*
 * Its Paint method matches the Windows Forms PaintEventHandler signature, so it can be attached to
 * a Paint event directly.
 */
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
	public interface ICustomPaintHandler
	{
		void Paint(object sender, PaintEventArgs e);		
	}
}
