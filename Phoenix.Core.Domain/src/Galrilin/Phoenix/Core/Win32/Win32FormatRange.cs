using System;

namespace Galrilin.Phoenix.Core.Win32
{
  public struct Win32FormatRange
  {
    /// <summary>
    /// The graphics device.
    /// </summary>
    public IntPtr HDC;

    /// <summary>
    /// Uses the same graphics device but prepares the items for print layout
    /// </summary>
    public IntPtr Target;
    /// <summary>
    /// Rect and PageRect are in twips, not pixels: 1440 to the inch.
    /// </summary>
    public Win32Rectangle Rect;
    public Win32Rectangle PageRect;
    public Win32CharRange CharacterRange;
  }
}
