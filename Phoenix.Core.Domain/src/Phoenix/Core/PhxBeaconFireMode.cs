/*
 * Whether a beacon fires always or once; ALWAYS is the default.
 */
namespace Phoenix.Core;

public enum PhxBeaconFireMode
{
	ALWAYS,
	ONCE
}
