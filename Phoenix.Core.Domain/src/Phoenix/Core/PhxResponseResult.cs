namespace Phoenix.Core
{
    /// <summary>
    /// The result of a server request.
    /// </summary>
    public class PhxResponseResult
    {
    }
}
