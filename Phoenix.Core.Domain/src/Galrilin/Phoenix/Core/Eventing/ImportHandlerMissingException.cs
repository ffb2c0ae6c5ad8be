using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Types;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Represents an exception that occurs when no import handler is available for a file.
	/// </summary>
	[System.Serializable()]
	public class ImportHandlerMissingException : LocalizableException
	{
		/// <summary>
		/// Carries a ResourceString message and keeps the serialization constructor needed for
		/// [Serializable].
		/// </summary>
		public ImportHandlerMissingException(ResourceString resourceMessage) : base(resourceMessage)
		{
		}

		protected ImportHandlerMissingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public ImportHandlerMissingException(ResourceString resourceMessage, System.Exception innerException) : base(resourceMessage, innerException)
		{
		}
	}
}
