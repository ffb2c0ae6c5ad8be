namespace Phoenix.Core
{
    /// <summary>
    /// The result of an operation, with its data.
    /// </summary>
    public class PhxResult<T>
    {
    }
}
