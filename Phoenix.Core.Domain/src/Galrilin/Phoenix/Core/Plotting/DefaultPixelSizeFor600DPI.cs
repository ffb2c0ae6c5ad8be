/*
 * Default plot size in pixels at 600 DPI, double the 300 DPI size (1625 × 2 = 3250).
 */
namespace Galrilin.Phoenix.Core.Plotting
{
  public enum DefaultPixelSizeFor600DPI
  {
    Width = 3250,
    Height = 2624,
  }
}
