/*
 * Flag set of player actions with values 2, 4 and 8, so NEXT_EPISODE | CLOSE is 6.
 */
using System;

namespace Phoenix.Core.Client.TV;

[Flags]
public enum PlayerAction
{
    NONE = 0,
    NEXT_EPISODE = 1 << 1,
    CLOSE = 1 << 2,
    REACQUIRE = 1 << 3,
}
