/*
 * Supplies string values by key for interpolation, with success returned as a bool.
 */
namespace Phoenix.Core
{
    public interface IPhxInterpolatorSource
    {
        bool TryGet(string key, out string value);
    }
}
