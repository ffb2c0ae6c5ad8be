namespace Phoenix.Core
{
    /// <summary>
    /// Keeps the copy (texts) of the application.
    /// </summary>
    public interface IAppCopyManager
    {
    }
}
