/*
 * A stored bool with set and get, plus lock and unlock by a reason.
 */
namespace Phoenix.Core
{
    public interface IPhxValueStorage
    {
        void Set(bool val);

        bool Get();

        void Lock(PhxStorageLockReason reason);

        void Unlock(PhxStorageLockReason reason);
    }
}
