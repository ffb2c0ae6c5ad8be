/*
 * Gives access to a LockManager through one read-only property.
 */
namespace Galrilin.Phoenix.Core.Objects.Locking {
    public interface ILockManager {
        LockManager LockManager { get; }
    }
}
