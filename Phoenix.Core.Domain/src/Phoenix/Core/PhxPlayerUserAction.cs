/*
 * User actions on the player: mute, unmute, pause, play.
 */
namespace Phoenix.Core;

public enum PhxPlayerUserAction
{
    MUTE,
    UNMUTE,
    PAUSE,
    PLAY
}
