/*
 * Classifies an exception as offline-related or native.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxNativeExceptionHandler
    {
        bool IsOfflineException(Exception e);
        bool IsNativeException(Exception e);
    }
}
