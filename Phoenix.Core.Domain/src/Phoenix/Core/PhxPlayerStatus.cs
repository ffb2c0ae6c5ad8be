/*
 * Flag values start at 1, so zero means no status is set; PLAYING|BUFFERING is 20.
 */
using System;

namespace Phoenix.Core;

[Flags]
public enum PhxPlayerStatus
{
    INACTIVE = 1,
    LOADING = 2,
    PLAYING = 4,
    PAUSED = 8,
    BUFFERING = 16,
    SEEKING = 32,
    STOPPED = 64,
}
