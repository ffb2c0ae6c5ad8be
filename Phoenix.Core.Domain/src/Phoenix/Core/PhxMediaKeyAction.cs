/*
 * Key press phases, down, up or multiple; Down is the default.
 */
namespace Phoenix.Core;

public enum PhxMediaKeyAction
{
    Down,
    Up,
    Multiple
}
