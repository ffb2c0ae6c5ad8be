/*
 * One tracked change: whether it changed, plus its old and new values.
 */
namespace Phoenix.Core
{
    public interface IPhxChangeValue<T>
    {
        bool Changed { get; }
        T OldValue { get; }
        T NewValue { get; }
    }
}
