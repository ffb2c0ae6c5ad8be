/*
 * Signature for a Windows hook callback that takes a hook code, wParam and lParam and returns an
 * int.
 */
namespace Galrilin.Phoenix.Core.Win32
{
  public delegate int HookProc(int code, System.IntPtr wParam, System.IntPtr lParam);
}
