/*
 * Declares Swap, which takes another IPhxDoubleBuffer as its back buffer argument.
 */
namespace Phoenix.Core.Carousels
{
  public interface IPhxDoubleBuffer
  {
    void Swap(IPhxDoubleBuffer backbuffer);
  }
}
