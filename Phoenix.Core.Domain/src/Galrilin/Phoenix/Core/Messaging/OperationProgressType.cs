namespace Galrilin.Phoenix.Core.Messaging
{
	/// <summary>
	/// Defines how a progress bar should show progress.
	/// </summary>
	public enum OperationProgressType
	{
		/// <summary>
		/// Indicates progress of the overall operation.
		/// </summary>
		Overall,
		/// <summary>
		/// Indicates the progress of the current activity.
		/// </summary>
		Current
	}
}
