/*
 * Slide transition directions; Left is zero and the default.
 */
namespace Phoenix.Core;

public enum PhxSlideTransitionDirection
{
	Left,
	Right,
	Up,
	Down
}
