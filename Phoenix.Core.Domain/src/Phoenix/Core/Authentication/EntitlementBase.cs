namespace Phoenix.Core.Authentication
{
    /// <summary>
    /// An entitlement of the user.
    /// </summary>
    public class EntitlementBase
    {
    }
}
