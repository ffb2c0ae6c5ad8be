/*
 * Sequential mirror of Win32 RECT, with the left, top, right and bottom edges in that order.
 */
using System.Runtime.InteropServices;

namespace Galrilin.Phoenix.Core.Win32
{
  [StructLayout(LayoutKind.Sequential)]
  public struct RECT
  {
    public int left;
    public int top;
    public int right;
    public int bottom;
  }
}
