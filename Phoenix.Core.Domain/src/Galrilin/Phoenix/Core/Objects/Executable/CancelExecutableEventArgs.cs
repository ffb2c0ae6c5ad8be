namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Specialized CancelStepEventArgs.
	/// </summary>
	public class CancelExecutableEventArgs : ExecutableEventArgs
	{
		private bool cancel;

		/// <summary>
		/// Intialize an instance of a CancelExecutableEventArgs.
		/// </summary>
		/// <param name="executable">The executable.</param>
		public CancelExecutableEventArgs(IExecutable executable)
			: base(executable)
		{
		}

		/// <summary>
		/// True to cancel deletion of the step.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return cancel;
			}
			set
			{
				// Cancel only moves with assignment; any handler can set it back to false.
				if (value != cancel)
				{
					cancel = value;
				}
			}
		}
	}
}
