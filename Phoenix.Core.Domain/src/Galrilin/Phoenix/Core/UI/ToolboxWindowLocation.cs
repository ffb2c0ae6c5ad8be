/*
 * Positions for a toolbox window; None is zero, so it is the default value.
 */
namespace Galrilin.Phoenix.Core.UI
{
  public enum ToolboxWindowLocation
  {
    None = 0,
    Top,
    Bottom,
    Left,
    Right,
    Center
  }
}
