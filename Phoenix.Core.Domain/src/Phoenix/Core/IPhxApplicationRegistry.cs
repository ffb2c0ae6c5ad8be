/*
 * String key-value store with put and clear, and a TryGet that also takes a default value.
 */
namespace Phoenix.Core
{
    public interface IPhxApplicationRegistry
    {
        void Put(string key, string value);

        void Clear(string key);

        bool TryGet(string key, out string value, string defaultValue);
    }
}
