/*
 * Event arguments that carry the ExecutionResult of a finished execution, set once in the
 * constructor and exposed read-only.
 */
using System;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	public class ExecuteCompleteEventArgs : EventArgs
	{
		public ExecuteCompleteEventArgs(ExecutionResult executionResult)
		{
			this.executionResult = executionResult;
		}

		public ExecutionResult ExecutionResult
		{
			get { return executionResult; }
		}

		private ExecutionResult executionResult;
	}
}
