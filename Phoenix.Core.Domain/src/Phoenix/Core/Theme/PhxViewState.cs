/*
 * Bit-flag view states, e.g. Selected|Focused gives 0xC.
 */
using System;

namespace Phoenix.Core.Theme
{
    [Flags]
    public enum PhxViewState
    {
        /// <summary>
        /// Normal is 0, so HasFlag(Normal) is true for every value.
        /// </summary>
        Normal = 0x0,
        Highlighted = 0x1,
        Disabled = 0x2,
        Selected = 0x4,
        Focused = 0x8
    }
}
