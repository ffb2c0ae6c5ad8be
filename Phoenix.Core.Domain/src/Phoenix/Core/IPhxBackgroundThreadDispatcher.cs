/*
 * Records the main thread context and requests background-thread actions, each answered with a
 * bool.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxBackgroundThreadDispatcher
    {
        void SetMainThreadContext();

        Boolean RequestBackgroundThreadAction(Action action);
    }
}
