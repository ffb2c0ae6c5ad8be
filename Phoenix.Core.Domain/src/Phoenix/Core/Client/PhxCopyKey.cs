namespace Phoenix.Core.Client
{
    /// <summary>
    /// The key of a copy (text) entry.
    /// </summary>
    public class PhxCopyKey
    {
    }
}
