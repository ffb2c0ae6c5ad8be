/*
 * Tracks a value from an initial value through registered changes and reports them as a
 * PhxChangeSet.
 */
namespace Phoenix.Core
{
    public interface IPhxChangeTracker<T>
    {
        void StartTracking(T initialValue);

        void StopTracking();

        void RegisterChange(T value);

        PhxChangeSet<T> GetChangeSet();
    }
}
