/*
 * Two EventArgs classes with public mutable fields and no logic. CbtEventArgs describes a window
 * by handle, title, class name and dialog flag. HookEventArgs carries a hook code and two
 * pointer-sized parameters as raw values.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Hooks
{
    #region CbtEventArgs
    public class CbtEventArgs : EventArgs
    {
        public IntPtr Handle;
        public string Title;
        public string ClassName;
        public bool IsDialogWindow;

        public CbtEventArgs()
            : base()
        {
        }
    }
    #endregion

    #region HookEventArgs
    public class HookEventArgs : EventArgs
    {
        public int HookCode;
        public IntPtr wParam;
        public IntPtr lParam;

        public HookEventArgs()
            : base()
        {
        }
    }
    #endregion
}
