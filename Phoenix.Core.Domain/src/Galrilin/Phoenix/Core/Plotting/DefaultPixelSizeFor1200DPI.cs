/*
 * Default plot size in pixels at 1200 DPI, four times the 300 DPI size (1625 × 4 = 6500).
 */
namespace Galrilin.Phoenix.Core.Plotting
{
  public enum DefaultPixelSizeFor1200DPI
  {
    Width = 6500,
    Height = 5248,
  }
}
