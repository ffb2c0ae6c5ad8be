/*
 * Names of ad locations; Unnamed is zero, so an unset value reads as Unnamed.
 */
namespace Phoenix.Core.AdUnits;

public enum PhxAdUnitLocationName
{
    Unnamed,
    Splash,
    Feed,
    LiveBanner
}
