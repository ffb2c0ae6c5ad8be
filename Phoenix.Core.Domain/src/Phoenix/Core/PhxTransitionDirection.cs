/*
 * Transition direction, present or dismiss; Present is the zero default.
 */
namespace Phoenix.Core;

public enum PhxTransitionDirection
{
    Present,
    Dismiss
}
