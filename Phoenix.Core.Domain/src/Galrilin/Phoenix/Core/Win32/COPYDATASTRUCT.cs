/*
 * Mirror of the Win32 COPYDATASTRUCT sent with WM_COPYDATA: a tag, the byte count cbData and a
 * data pointer.
 */
using System;

namespace Galrilin.Phoenix.Core.Win32
{
  public struct COPYDATASTRUCT
  {
    public IntPtr dwData;
    public Int32 cbData;
    public IntPtr lpData;
  }
}
