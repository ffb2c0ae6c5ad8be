/*
 * Event handler signature that pairs the usual sender with MouseWheelEventArgs.
 */
namespace Galrilin.Phoenix.Core.Win32
{
  public delegate void MouseWheelScrollEventHandler(object sender,
    MouseWheelEventArgs e);
}
