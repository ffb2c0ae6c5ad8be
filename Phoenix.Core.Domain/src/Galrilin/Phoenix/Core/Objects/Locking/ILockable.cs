/*
 * Password-based locking: Lock takes a password and an owner, Unlock can also unlock children, and
 * each returns a bool.
 */
namespace Galrilin.Phoenix.Core.Objects.Locking
{
  public interface ILockable
  {
    bool IsLocked { get; }

    bool Lock(string password, string owner);

    bool Unlock(string password, bool unlockChildren);

    bool Unlock(string password);

    string LockOwner { get; }

    bool VerifyPassword(string password);

    bool HasLockedChildren { get; }
  }
}
