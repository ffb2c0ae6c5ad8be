/*
 * Player window state; UNDEFINED is zero, so it is the default.
 */
namespace Phoenix.Core;

public enum PlayerWindowedState
{
	UNDEFINED,
	EMBEDDED,
	FULLSCREEN
}
