/*
 * Memory profile enum; Low is 0, so an unassigned value reads as Low.
 */
namespace Phoenix.Core
{
  public enum MemoryProfile
  {
    Low,
    Normal,
    Undefined
  }
}
