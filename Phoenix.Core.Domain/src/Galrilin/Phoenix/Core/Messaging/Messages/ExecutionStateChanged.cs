/*
 * Records one executable's state transition, the old and the new state, all set only in the
 * constructor.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class ExecutionStateChanged
	{
		public IExecutable Executable { get; private set; }

		public ExecutionState OldState { get; private set; }

		public ExecutionState NewState { get; private set; }

		public ExecutionStateChanged(IExecutable executable, ExecutionState oldState, ExecutionState newState)
		{
			Executable = executable;
			OldState = oldState;
			NewState = newState;
		}
	}
}
