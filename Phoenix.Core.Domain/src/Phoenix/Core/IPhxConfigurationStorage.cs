/*
 * Typed key-value storage for configuration, with a read-only flag and a TryGet that takes a
 * default.
 */
namespace Phoenix.Core
{
    public interface IPhxConfigurationStorage
    {
        bool Readonly { get; }

        void Set<T>(string key, T value);
        bool TryGet<T>(string key, out T value, T defaultValue = default(T));

    }
}
