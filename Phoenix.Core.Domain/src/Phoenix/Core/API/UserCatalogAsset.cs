namespace Phoenix.Core.API
{
    /// <summary>
    /// An asset of a user catalog.
    /// </summary>
    public class UserCatalogAsset
    {
    }
}
