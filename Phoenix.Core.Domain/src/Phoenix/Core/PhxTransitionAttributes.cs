/*
 * Flags start at 1, so NotSet is a bit and not zero; Flip|Fade is 20.
 */
using System;

namespace Phoenix.Core;

[Flags]
public enum PhxTransitionAttributes
{
    NotSet = 1,
    Default = 2,
    Flip = 4,
    Zoom = 8,
    Fade = 16,
    BackgroundBlur = 32,
    ContentBlur = 64
}
