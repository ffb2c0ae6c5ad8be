/*
 * Outcome of a lock change: unchanged, locked or unlocked, with UnChanged as zero.
 */
namespace Galrilin.Phoenix.Core.Objects.Locking
{
  public enum LockAction
  {
    UnChanged,
    Locked,
    Unlocked,
  }
}
