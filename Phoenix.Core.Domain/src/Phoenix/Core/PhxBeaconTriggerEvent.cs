/*
 * Beacon trigger events; TIME is zero, so an unset value means TIME rather than UNKNOWN.
 */
namespace Phoenix.Core;

public enum PhxBeaconTriggerEvent
{
	TIME,
	IMPRESSION,
	START,
	FIRSTQUARTILE,
	MIDPOINT,
	THIRDQUARTILE,
	COMPLETE,
	CREATIVEVIEW,
	UNKNOWN,
	CLICK
}
