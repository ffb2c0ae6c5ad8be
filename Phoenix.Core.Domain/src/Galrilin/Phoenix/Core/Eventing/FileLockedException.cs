using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Types;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Represents an exception that occurs when the SourceEditor attempts to edit a file
	/// (source) which, by all indications, is already opened in the shell and likely
	/// opened (as a file) in the user's external (native) editor, locking the file from modifications 
	/// from other applications.
	/// </summary>
	[Serializable()]
	public class FileLockedException : LocalizableException
	{
		/// <summary>
		/// Carries a ResourceString message and keeps the serialization constructor needed for
		/// [Serializable].
		/// </summary>
		public FileLockedException(ResourceString resourceMessage)
			: base(resourceMessage)
		{
		}

		public FileLockedException(ResourceString resourceMessage, System.Exception innerException)
			: base(resourceMessage, innerException)
		{
		}

		protected FileLockedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
