namespace Phoenix.Core
{
    /// <summary>
    /// Source parameters of a user catalog request.
    /// </summary>
    public class UserCatalogSourceParameter
    {
    }
}
