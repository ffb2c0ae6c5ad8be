/*
 * Bit-flag layout gravity whose values combine, e.g. Right|Bottom gives 0xA and Center|Fill gives
 * 0x30.
 */
using System;

namespace Phoenix.Core.Theme
{
    [Flags]
    public enum PhxLayoutGravity
    {
        Left = 0x1,
        Right = 0x2,
        Top = 0x4,
        Bottom = 0x8,
        Center = 0x10,
        Fill = 0x20,
        Start = 0x40
    }
}
