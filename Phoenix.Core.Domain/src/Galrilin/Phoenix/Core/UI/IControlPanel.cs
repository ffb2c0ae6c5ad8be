/*
 * Declares a named, captioned panel that hosts a settable Control and carries expanded and visible
 * flags.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IControlPanel
    {
        string Name { get; set; }
        string Text { get; set; }

        Control Control { get; set; }
        bool Expanded { get; set; }
        bool Visible { get; set; }
    }
}
