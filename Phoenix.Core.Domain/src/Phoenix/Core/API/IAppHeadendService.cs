namespace Phoenix.Core.API
{
    /// <summary>
    /// The head-end service of the application.
    /// </summary>
    public interface IAppHeadendService
    {
    }
}
