/*
 * Resource value that holds a raw object and a reference flag; the typed form exposes a T value
 * and fluent setters for value and key.
 */
namespace Phoenix.Core
{
    public interface IPhxResourceValue
    {
        bool Get(out object rawValue);
        object RawValue { get; }
        bool Reference { get; }
    }

    public interface IPhxResourceValue<T> : IPhxResourceValue
    {
        T Value { get; }

        IPhxResourceValue<T> WithValue(T value);

        IPhxResourceValue<T> WithKey(string key);
    }
}
