using System;
using System.Runtime.InteropServices;

namespace Galrilin.Phoenix.Core.Win32
{
  /// <summary>
  /// user32 functions for window enumeration, list box tab stops and MDI arrangement.
  /// </summary>
  public static class Win32Imports
  {
    /// <summary>
    /// Callback of EnumWindows and EnumChildWindows; return 0 to stop the enumeration.
    /// </summary>
    public delegate int EnumWindowsProc(IntPtr hWnd, int lParam);

    [DllImport("user32.dll")]
    public static extern int EnumWindows(EnumWindowsProc callback, int lParam);

    [DllImport("user32.dll")]
    public static extern int EnumChildWindows(IntPtr hWndParent, EnumWindowsProc callback, int lParam);

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern int SendMessageTabStops(int hWnd, int msg, int wParam, int[] tabStops);

    [DllImport("user32.dll")]
    public static extern ushort CascadeWindows(IntPtr hWndParent, uint how, IntPtr rect, uint count, IntPtr[] kids);

    [DllImport("user32.dll")]
    public static extern ushort TileWindows(IntPtr hWndParent, uint how, IntPtr rect, uint count, IntPtr[] kids);
  }
}
