/*
 * Disposable factory that creates IExecutableParameterDisplayControl instances and takes them back
 * through Release.
 */
using System;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IExecutableParameterDisplayControlFactory : IDisposable
    {
        IExecutableParameterDisplayControl CreateControl();
        void Release(IExecutableParameterDisplayControl control);
    }
}
