/*
 * Exposes the desktop window's handle as an IWin32Window, fetching it from Win32Api on every read.
 */
using System;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Win32;

namespace Galrilin.Phoenix.Core.UI
{
    public class DesktopWindow : IWin32Window
    {
        public DesktopWindow()
        {
        }

        public IntPtr Handle
        {
            get { return Win32Api.GetDesktopWindow(); }
        }
    }
}
