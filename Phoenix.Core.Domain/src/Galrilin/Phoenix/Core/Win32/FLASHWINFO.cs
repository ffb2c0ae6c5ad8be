/*
 * Sequential mirror of the Win32 FLASHWINFO used by FlashWindowEx; cbSize must be set to the
 * struct's size before the call.
 */
using System;
using System.Runtime.InteropServices;

namespace Galrilin.Phoenix.Core.Win32
{
  [StructLayout(LayoutKind.Sequential)]
  public struct FLASHWINFO
  {
    public int cbSize;
    public IntPtr hwnd;
    public int dwFlags;
    public int uCount;
    public int dwTimeout;
  }
}
