using System;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Modifier keys held during a mouse action; a set of flags.
    /// </summary>
    [Flags]
    public enum ShiftState
    {
        None = 0,
        Shift = 1,
        Ctrl = 2,
        Alt = 4
    }
}
