namespace Phoenix.Core
{
    /// <summary>
    /// Kind of entitlement.
    /// </summary>
    public enum EntitlementType
    {
    }
}
