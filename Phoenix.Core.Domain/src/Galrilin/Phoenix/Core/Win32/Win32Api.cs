/*
 * Exposes user32 window, focus and device-context functions to managed code through P/Invoke.
 */
using System;
using System.Runtime.InteropServices;

namespace Galrilin.Phoenix.Core.Win32
{
  /// <summary>
  /// user32 functions.
  /// </summary>
  public static class Win32Api
  {
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll")]
    public static extern IntPtr GetDesktopWindow();

    [DllImport("user32.dll")]
    public static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll")]
    public static extern IntPtr GetFocus();

    /// <summary>
    /// The device context returned must be given back with ReleaseDC using the same window handle.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr GetWindowDC(IntPtr hWnd);

    /// <summary>
    /// Fills the rectangle with the window's screen bounds; returns false on failure.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool GetWindowRect(IntPtr hWnd, ref Win32Rectangle rect);

    [DllImport("user32.dll")]
    public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
  }
}
