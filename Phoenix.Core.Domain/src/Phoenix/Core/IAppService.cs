namespace Phoenix.Core
{
    /// <summary>
    /// A service of the launcher application.
    /// </summary>
    public interface IAppService
    {
    }
}
