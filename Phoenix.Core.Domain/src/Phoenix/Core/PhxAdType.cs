/*
 * Ad placement types; UNKNOWN is zero, the default when unset.
 */
namespace Phoenix.Core;

public enum PhxAdType
{
	UNKNOWN,
	PREROLL,
	MIDROLL,
	POSTROLL
}
