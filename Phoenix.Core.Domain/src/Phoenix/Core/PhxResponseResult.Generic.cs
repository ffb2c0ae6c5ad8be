namespace Phoenix.Core
{
    /// <summary>
    /// The result of a server request, with its data.
    /// </summary>
    public class PhxResponseResult<T>
    {
    }
}
