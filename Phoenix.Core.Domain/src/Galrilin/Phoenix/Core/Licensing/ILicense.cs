using System;

namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// A license that has been acquired by Phoenix from FlexLM in the current session.
	/// </summary>
	public interface ILicense
	{
		/// <summary>
		/// The encrypted license fragment/key as it comes from encrypted license text file 
		/// produced by the license manager (FlexLM).
		/// </summary>
		string Key { get; }

		/// <summary>
		/// The human-readable name of the license fragment. Read from the decrypted VENDOR
		/// portion of the license fragment.
		/// </summary>
		string Label { get; }

		/// <summary>
		/// The expiration date of the license fragment (read from LM in decrypted VENDOR
		/// portion of the license fragment).
		/// </summary>
		DateTime Expiration { get; }
	}
}
