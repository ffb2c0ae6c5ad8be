/*
 * Default plot size in pixels at 300 DPI: 1625 by 1312, about 5.42 by 4.37 inches.
 */
namespace Galrilin.Phoenix.Core.Plotting
{
  public enum DefaultPixelSizeFor300DPI
  {
    Width = 1625,
    Height = 1312,
  }
}
