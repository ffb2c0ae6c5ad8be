/*
 * One configuration change: the key that changed and its new value as an object.
 */
namespace Phoenix.Core
{
    public interface IPhxConfigurationChange
    {
        string Key { get; }
        object NewValue { get; }
    }
}
