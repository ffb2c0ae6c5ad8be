/*
 * Exposes the current foreground window's handle as an IWin32Window, fetched anew on every Handle
 * read.
 */
using System;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Win32;

namespace Galrilin.Phoenix.Core.UI
{
    public class ForegroundWindow : IWin32Window
    {
        public ForegroundWindow()
        {
        }

        public IntPtr Handle
        {
            get { return Win32Api.GetForegroundWindow(); }
        }
    }
}
