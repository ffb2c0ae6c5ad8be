/*
 * Origin of a media key event; Default is the zero value.
 */
namespace Phoenix.Core;

public enum PhxMediaKeySource
{
	Default,
	Player,
	EventSourceDispatch,
	EventSourceLastChance
}
