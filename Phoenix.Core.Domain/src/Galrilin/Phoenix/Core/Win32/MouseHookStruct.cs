/*
 * Mirror of Win32 MOUSEHOOKSTRUCT: cursor point, target window, hit-test code and extra info.
 */
using System;

namespace Galrilin.Phoenix.Core.Win32
{
  public struct MouseHookStruct
  {
    public Win32Point pt;
    public IntPtr hwnd;
    public int wHitTestCode;
    public IntPtr dwExtraInfo;
  }
}
