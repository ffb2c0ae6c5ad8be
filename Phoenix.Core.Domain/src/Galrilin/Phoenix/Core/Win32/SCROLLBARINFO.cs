/*
 * Sequential mirror of Win32 SCROLLBARINFO for GetScrollBarInfo; cbSize must be set before the
 * call.
 */
using System;
using System.Runtime.InteropServices;

namespace Galrilin.Phoenix.Core.Win32
{
  #region ScrollBarInfo stuff

  [StructLayout(LayoutKind.Sequential)]
  public struct SCROLLBARINFO
  {
    public Int32 cbSize;
    public RECT rcScrollBar;
    public Int32 dxyLineButton;
    public Int32 xyThumbTop;
    public Int32 xyThumbBottom;
    public Int32 reserved;
    /// <summary>
    /// Marshalled inline as exactly six Int32 values, so the array must have length 6.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public Int32[] rgstate;
  }

  #endregion
}
