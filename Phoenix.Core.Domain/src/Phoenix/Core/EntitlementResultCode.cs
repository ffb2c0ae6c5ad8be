namespace Phoenix.Core
{
    /// <summary>
    /// Result of an entitlement check.
    /// </summary>
    public enum EntitlementResultCode
    {
    }
}
