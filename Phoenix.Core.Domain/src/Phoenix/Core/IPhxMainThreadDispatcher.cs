/*
 * Records the main thread context and requests synchronous main-thread actions, each answered with
 * a bool.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxMainThreadDispatcher
    {
        void SetMainThreadContext();

        Boolean RequestSynchronousMainThreadAction(Action action);
    }
}
