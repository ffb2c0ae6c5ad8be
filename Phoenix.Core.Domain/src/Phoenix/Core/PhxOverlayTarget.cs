/*
 * Overlay target, browser or API; BROWSER is zero, so it is the default.
 */
namespace Phoenix.Core;

public enum PhxOverlayTarget
{
	BROWSER,
	API
}
