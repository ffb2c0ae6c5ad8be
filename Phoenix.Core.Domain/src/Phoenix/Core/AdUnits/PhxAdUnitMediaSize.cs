/*
 * Ad media size steps; S is zero, so it is the default.
 */
namespace Phoenix.Core.AdUnits;

public enum PhxAdUnitMediaSize
{
	S,
	M,
	L,
	XL
}
