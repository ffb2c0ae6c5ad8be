/*
 * Signature kinds; the first member is zero and therefore the default.
 */
namespace Phoenix.Core;

public enum SignatureType
{
	OMNITURE,
	SWITCH,
	SWITCH_PERIODIC,
	LOGFILE
}
