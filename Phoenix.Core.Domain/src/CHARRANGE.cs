using System;
using System.Runtime.InteropServices;
using Galrilin.Phoenix.Core.Win32;

/// <summary>
/// Sequential layout keeps the field order and sizes matching the native structure passed to Win32.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct CHARRANGE
{
    internal int cpMin;         //First character of range (0 for start of doc)
    internal int cpMax;           //Last character of range (-1 for end of doc)
};

/// <summary>
/// Fields must stay in this order because the native side reads the structure by offset.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct FORMATRANGE
{
    internal IntPtr hdc;             //Actual DC to draw on
    internal IntPtr hdcTarget;       //Target DC for determining text formatting
    internal Win32Rectangle rc;          //Region of the DC to draw to (in twips)
    internal Win32Rectangle rcPage;  //Region of the whole DC (page size) (in twips)
    internal CHARRANGE chrg;         //Range of text to draw (see earlier declaration)
};
