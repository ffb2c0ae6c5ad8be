namespace Phoenix.Core
{
    /// <summary>
    /// A catalog of the user, such as a watch list.
    /// </summary>
    public class UserCatalog
    {
    }
}
