/*
 * A localizable exception whose message is a resource string, optionally wrapping an inner
 * exception; the protected constructor restores it during deserialization.
 */
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Types;


namespace Galrilin.Phoenix.Core.Eventing
{
	[System.Serializable()]
	public class ObjectNotExportableException : LocalizableException
	{
		public ObjectNotExportableException(ResourceString resourceMessage) : base(resourceMessage)
		{
		}

		protected ObjectNotExportableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public ObjectNotExportableException(ResourceString resourceMessage, System.Exception innerException) : base(resourceMessage, innerException)
		{
		}
	}
}
