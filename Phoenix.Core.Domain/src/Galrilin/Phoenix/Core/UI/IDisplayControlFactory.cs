/*
 * Disposable generic factory linking controls of type C to reference-type objects T, where C must
 * provide display controls for T; Release takes a control back.
 */
using System;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IDisplayControlFactory<C, T> : IDisposable
        where C : IDisplayControlProvider<T> where T : class
    {
        C GetDisplayControlForObject(T obj);
        T[] GetDisplayedObjects();
        void AddDisplayObject(T obj);
        void RemoveDisplayObject(T obj);
        void Release(C control);
    }
}
