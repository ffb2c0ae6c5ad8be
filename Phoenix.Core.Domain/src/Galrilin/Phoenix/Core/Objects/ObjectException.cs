/*
 * Exception for object operations whose message is a ResourceString handed to the localizable
 * base. The protected constructor rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
	[Serializable]
	public class ObjectException : LocalizableException
	{
		public ObjectException(ResourceString resourceMessage) : base(resourceMessage)
		{
		}

		protected ObjectException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public ObjectException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException)
		{
		}
	}
}
