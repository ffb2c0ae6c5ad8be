/*
 * Disposable holder of a settable Control that also reports whether it is disposed.
 */
using System;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IGridEditorDisplayControl : IDisposable
    {
        Control Control { get; set; }
        bool IsDisposed { get; }
    }
}
