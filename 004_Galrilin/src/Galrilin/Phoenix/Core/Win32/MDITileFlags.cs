namespace Galrilin.Phoenix.Core.Win32
{
    /// <summary>
    /// Flags of CascadeWindows and TileWindows.
    /// </summary>
    public enum MDITileFlags
    {
        MDITILE_VERTICAL = 0x0000,
        MDITILE_HORIZONTAL = 0x0001,
        MDITILE_ZORDER = 0x0004
    }
}
