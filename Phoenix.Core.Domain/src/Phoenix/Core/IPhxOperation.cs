namespace Phoenix.Core
{
    /// <summary>
    /// An operation of an operation queue, of the given kind.
    /// </summary>
    public interface IPhxOperation<T>
    {
    }
}
