namespace Phoenix.Core
{
    /// <summary>
    /// The items added, changed and removed in an update.
    /// </summary>
    public class PhxChangeSet<T>
    {
    }
}
