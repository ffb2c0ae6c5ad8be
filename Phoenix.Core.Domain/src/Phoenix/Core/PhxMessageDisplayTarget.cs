/*
 * Where a message shows; UNKNOWN is zero, the default when unset.
 */
namespace Phoenix.Core;

public enum PhxMessageDisplayTarget
{
	UNKNOWN,
	IMMEDIATE,
	BANNER
}
