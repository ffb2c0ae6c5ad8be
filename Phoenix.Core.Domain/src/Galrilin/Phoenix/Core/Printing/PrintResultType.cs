namespace Galrilin.Phoenix.Core.Printing
{
	/// <summary>
	/// Print result types
	/// </summary>
	public enum PrintResultType
	{
		/// <summary>
		/// Printing was a success
		/// </summary>
		Success,

		/// <summary>
		/// Printing failed.
		/// </summary>
		Failed,

		/// <summary>
		/// Printing was cancelled
		/// </summary>
		Cancelled,

		/// <summary>
		/// Printing is not supported.
		/// </summary>
		NotSupported,

		/// <summary>
		/// Printing is unavialable
		/// </summary>
		PrintingUnavailable
	}
}
