/*
 * Lists the playback states that the TV player's controls can be in.
 */
namespace Phoenix.Core.Client.TV
{
    public enum PlayerControlState
    {
        INACTIVE,
        PLAYING,
        PAUSED,
        FAST_FORWARDING,
        REWINDING,
        RESUME
    }
}
