namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// An interface for a class that encapsulates the results of an operation to
	/// verify whether an application is licensed when it is launched.  The check
	/// is done prior to initialization of the application, so success is asynchronous.
	/// The application should pop a dialog to notify the user if it was not permitted.
	/// </summary>
	public interface ILSCheckResult
	{
		/// <summary>
		/// Indicates if the license permitted test was successful when acquiring a different
		/// license that may replace a lower level licnese checked out by the same user
		/// on the same machine.  If a second license of the same licensed type is accquired,
		/// or a different type is acquired for a commuter license, last aquired license is kept.
		/// </summary>
		bool IsPermitted { get; }

		/// <summary>
		/// Indicates if the new acquired license replaced the previous acquired license. If so,
		/// the previous license will be released from the server and set to the Removed License
		/// Name property.
		/// </summary>
		bool WasReplaced { get; }

		/// <summary>
		/// When a license was replaced by another license, the previous license is removed from the server.
		/// This is the name of that license.
		/// </summary>
		string RemovedLicenseName { set; }

		/// <summary>
		/// Used to describe license check results (status info and any errors).
		/// </summary>
		string Message { get; }
	}
}
