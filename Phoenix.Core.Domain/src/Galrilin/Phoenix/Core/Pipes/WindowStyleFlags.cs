/*
 * Win32 window style bits in a uint flags enum, to be combined with | and tested with HasFlag.
 */
namespace Galrilin.Phoenix.Core.Pipes
{
  [System.Flags]
  public enum WindowStyleFlags : uint
  {
    /// <summary>
    /// Zero, so HasFlag(WS_OVERLAPPED) is true for every value.
    /// </summary>
    WS_OVERLAPPED = 0,
    WS_POPUP = 2147483648,
    WS_CHILD = 1073741824,
    WS_MINIMIZE = 536870912,
    WS_VISIBLE = 268435456,
    WS_DISABLED = 134217728,
    WS_CLIPSIBLINGS = 67108864,
    WS_CLIPCHILDREN = 33554432,
    WS_MAXIMIZE = 16777216,
    WS_BORDER = 8388608,
    WS_DLGFRAME = 4194304,
    WS_VSCROLL = 2097152,
    WS_HSCROLL = 1048576,
    WS_SYSMENU = 524288,
    WS_THICKFRAME = 262144,
    WS_GROUP = 131072,
    WS_TABSTOP = 65536,
    /// <summary>
    /// Same bit as WS_GROUP, and WS_MAXIMIZEBOX is the same bit as WS_TABSTOP, so each pair cannot
    /// be told apart.
    /// </summary>
    WS_MINIMIZEBOX = 131072,
    WS_MAXIMIZEBOX = 65536,
  }
}
