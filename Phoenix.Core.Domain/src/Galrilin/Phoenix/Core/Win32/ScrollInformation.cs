/*
 * Fields in the order of Win32 SCROLLINFO: size, mask, range, page, position and track position.
 */
namespace Galrilin.Phoenix.Core.Win32
{
  public struct ScrollInformation
  {
    public int Size;
    public int Mask;
    public int Minimum;
    public int Maximum;
    public int Page;
    public int Position;
    public int TrackPosition;
  }
}
