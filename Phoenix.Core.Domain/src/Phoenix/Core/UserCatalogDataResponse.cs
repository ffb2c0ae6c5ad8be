namespace Phoenix.Core
{
    /// <summary>
    /// The answer to a user catalog request.
    /// </summary>
    public class UserCatalogDataResponse
    {
    }
}
