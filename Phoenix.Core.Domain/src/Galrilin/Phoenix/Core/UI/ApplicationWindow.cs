/*
 * Watches the window handle that ApplicationContext assigns to it and turns WM_ACTIVATEAPP
 * messages into the context's activated and deactivated notifications.
 */
using System;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
    class ApplicationWindow : NativeWindow
    {
        private const long WM_ACTIVATEAPP = 0x001CL;

        private ApplicationContext applicationContext;

        public ApplicationWindow(ApplicationContext applicationContext)
        {
            this.applicationContext = applicationContext;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_ACTIVATEAPP)
            {
                // In Win32, a zero wParam means the application is being deactivated; any other
                // value means it is being activated.
                if (m.WParam == new IntPtr(0))
                {
                    applicationContext.notifyOfAppDeactivated();
                }
                else
                {
                    applicationContext.notifyOfAppActivated();
                }
            }

            // Every message still reaches the default handling afterwards.
            base.WndProc (ref m);
        }
    }
}
