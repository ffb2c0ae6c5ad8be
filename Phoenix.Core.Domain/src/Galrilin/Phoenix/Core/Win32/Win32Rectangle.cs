/*
 * Same field order as RECT, but with Pascal-case names.
 */
namespace Galrilin.Phoenix.Core.Win32
{
  public struct Win32Rectangle
  {
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
  }
}
