using System;

namespace Galrilin.Phoenix.Core.Plotting
{
  [Flags]
  public enum GraphGroupingOptions
  {
    None = 0,
    /// <summary>
    /// Bits start at 2, so 1 is unused. All is 2 | 4 | 8 = 14.
    /// </summary>
    Marker = 2,
    Color = 4,
    Line = 8,
    All = Line | Color | Marker,
  }
}
