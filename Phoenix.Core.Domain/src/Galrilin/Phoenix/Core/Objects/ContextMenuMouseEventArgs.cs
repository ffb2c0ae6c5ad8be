/*
 * Extends mouse event data with a settable object handle; the constructor only forwards button,
 * click count, position and wheel delta to the base.
 */
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Objects
{
  public class ContextMenuMouseEventArgs : MouseEventArgs
  {
    private object phoenixObjectHandle;

    public ContextMenuMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
      : base(button, clicks, x, y, delta)
    {
    }

    public object PhoenixObjectHandle
    {
      get { return phoenixObjectHandle; }
      set { phoenixObjectHandle = value; }
    }
  }
}
