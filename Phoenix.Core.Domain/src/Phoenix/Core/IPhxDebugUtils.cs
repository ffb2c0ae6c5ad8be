/*
 * Lifecycle-aware debug helper: current thread id, warning limits per message type, and trace
 * output.
 */
using System;
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IPhxDebugUtils : IApplicationLifecycleCallbacks
    {
		int CurrentThreadId { get; }

		void SetWarningLimitForMessageType(Type type, Int32 limit);

		void DebugTrace(string trace);
    }
}
