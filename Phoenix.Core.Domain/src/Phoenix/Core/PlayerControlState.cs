/*
 * Player control states; INACTIVE is zero and therefore the default.
 */
namespace Phoenix.Core;

public enum PlayerControlState
{
    INACTIVE,
    PLAYING,
    PAUSED,
    FAST_FORWARDING,
    REWINDING,
    RESUME
}
