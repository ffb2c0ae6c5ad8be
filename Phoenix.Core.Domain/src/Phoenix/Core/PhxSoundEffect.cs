/*
 * Sound effects are numbered from 1, so the default 0 matches no member.
 */
namespace Phoenix.Core
{
  public enum PhxSoundEffect
  {
    ERROR = 1,
    POPUP,
  }
}
