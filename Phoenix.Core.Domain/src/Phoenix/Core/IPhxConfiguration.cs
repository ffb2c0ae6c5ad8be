/*
 * Layered typed configuration: storage slots pair a store with a data source and an integer
 * priority, which defaults to 0, behind keyed get and set calls and observers registered per key.
 */
namespace Phoenix.Core
{
    public interface IPhxConfiguration
    {
        void AddStorageSlot(IPhxConfigurationStorage store, IPhxConfigurationDataSource dataSource, int priority = 0);

        bool TryGet<T>(string key, out T value, T defaultValue = default(T));

        T Get<T>(string key, T defaultValue = default(T));

        T Get<T>(string key, ref T storage, T defaultValue = default(T));

        void Set<T>(string key, T value, bool asDefault = false);

        void AddObserver(IPhxConfigurationObserver observer, string key);
        void RemoveObserver(IPhxConfigurationObserver observer, string key);
    }
}
