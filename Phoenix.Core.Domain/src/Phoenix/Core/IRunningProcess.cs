namespace Phoenix.Core
{
    /// <summary>
    /// A process started from a storage.
    /// </summary>
    public interface IRunningProcess
    {
    }
}
