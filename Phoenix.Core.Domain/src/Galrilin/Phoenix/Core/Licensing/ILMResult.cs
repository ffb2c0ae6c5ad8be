namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// An interface for an object that represents the status of a license manager result
	/// and optionally encapsualtes a license when the return code was successful
	/// </summary>
	public interface ILMResult
	{
		/// <summary>
		/// Indicates if the license manager action taken was successful
		/// </summary>
		bool Successful { get; }

		/// <summary>
		/// an encapsulation of the license that is level with the service in-memory. valid only
		/// when the -successful- result is true.
		/// </summary>
		ILicense License { get; }

		/// <summary>
		/// Used to describe license status info as well as the status of any error or action performed.
		/// </summary>
		string Message { get; }

		/// <summary>
		/// A status code that can be specifically looked at to determine the success of the transaction
		/// </summary>
		uint LMReturnCode { get; }
	}
}
