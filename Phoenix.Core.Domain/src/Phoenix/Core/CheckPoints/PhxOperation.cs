namespace Phoenix.Core.CheckPoints
{
    /// <summary>
    /// An operation with its parameter.
    /// </summary>
    public class PhxOperation<T, TParameter>
    {
    }
}
