/*
 * Entitlement tiers a session can be checked against; the default value is KIDS.
 */
namespace Phoenix.Core.Authentication;

public enum EntitlementTier
{
    KIDS,
    DOWNLOAD,
    CHROMECAST,
    AIRPLAY,
    STB_SERVICES
}
