/*
 * Character range laid out like Win32 CHARRANGE, with Minimum as the start and Maximum as the end.
 */
namespace Galrilin.Phoenix.Core.Win32
{
  public struct Win32CharRange
  {
    public int Minimum;
    public int Maximum;
  }
}
