/*
 * Lets an object hand out a WinForms Control through GetTransparentControl.
 */
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
  public interface ITransparentControlProvider
  {
    Control GetTransparentControl();
  }
}
