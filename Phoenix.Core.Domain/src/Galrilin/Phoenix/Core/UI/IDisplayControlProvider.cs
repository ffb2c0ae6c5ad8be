/*
 * Declares a disposable holder of a Control bound to a settable DisplayObject, with a Guid Id and
 * an image index.
 */
using System;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IDisplayControlProvider<T> : IDisposable
    {
        Guid Id { get; }
        int ImageIndex { get; }
        Control DisplayControl { get; }
        T DisplayObject { get; set; }
    }
}
