/*
 * A disposable type whose constructor and Dispose do no work. Its two static helpers are marked
 * Conditional("DEBUG"), so calls to them are kept only in builds that define DEBUG, and they only
 * test whether the logging service is available.
 */
using System;
using System.Diagnostics;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Utils
{
    public sealed class GDICounter : IDisposable
    {
        public GDICounter()
        {
        }

        public void Dispose()
        {
        }

        [Conditional("DEBUG")]
        static void logUserHandleChange(int userChange)
        {
            if (ServiceManager.IsLoggingServiceAvailable)
            { }
        }

        [Conditional("DEBUG")]
        static void logHandleCountChange(int gdiChange)
        {
            if (ServiceManager.IsLoggingServiceAvailable)
            { }
        }
    }
}
