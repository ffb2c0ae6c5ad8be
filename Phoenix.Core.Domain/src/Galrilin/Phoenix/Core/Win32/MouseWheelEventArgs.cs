namespace Galrilin.Phoenix.Core.Win32
{
  /// <summary>
  /// Data of a mouse wheel scroll caught by the mouse hook.
  /// </summary>
  public class MouseWheelEventArgs : System.EventArgs
  {
  }
}
