/*
 * Player control layouts; Standard is zero and the default.
 */
namespace Phoenix.Core;

public enum PhxPlayerControlsType
{
    Standard,

    NowAndNext
}
