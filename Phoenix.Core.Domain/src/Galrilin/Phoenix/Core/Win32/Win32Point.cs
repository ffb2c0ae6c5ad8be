namespace Galrilin.Phoenix.Core.Win32
{
  /// <summary>
  /// A point in screen coordinates, x then y.
  /// </summary>
  public struct Win32Point
  {
    public int X;
    public int Y;
  }
}
