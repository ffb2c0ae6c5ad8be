namespace Phoenix.Core.API
{
    /// <summary>
    /// A service of the content API.
    /// </summary>
    public interface IAPIService
    {
    }
}
