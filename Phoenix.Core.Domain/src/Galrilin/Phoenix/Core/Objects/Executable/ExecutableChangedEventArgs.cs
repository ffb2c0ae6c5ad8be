using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Contains the arguments for the change to an executable.
	/// </summary>
	public class ExecutableChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutableChangedEventArgs" /> class.
		/// </summary>
		/// <param name="oldExecutable">The replaced executable.</param>
		/// <param name="newExecutable">The new executable.</param>
		public ExecutableChangedEventArgs(IExecutable oldExecutable, IExecutable newExecutable)
		{
			// Either side may be null; nothing here checks them.
			OldExecutable = oldExecutable;
			NewExecutable = newExecutable;
		}

		/// <summary>
		/// Gets the original executable.
		/// </summary>
		public IExecutable OldExecutable { get; }

		/// <summary>
		/// Gets the new executable.
		/// </summary>
		public IExecutable NewExecutable { get; }
	}
}
