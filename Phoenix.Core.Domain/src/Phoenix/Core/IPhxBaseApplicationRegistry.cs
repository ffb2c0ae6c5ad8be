/*
 * Read-only lookup of a string value by key, with success returned as a bool.
 */
namespace Phoenix.Core
{
    public interface IPhxBaseApplicationRegistry
    {
        bool TryGet(string key, out string value);
    }
}
