/*
 * Window procedure signature that takes a handle, a message id, wParam and lParam and returns an
 * IntPtr result.
 */
namespace Galrilin.Phoenix.Core.Win32
{
  public delegate System.IntPtr WndProc(
    System.IntPtr hWnd, int msg, System.IntPtr wParam, System.IntPtr lParam);
}
