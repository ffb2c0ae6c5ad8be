/*
 * Localizable exception for a value whose data type is not valid for its use. The constructors
 * only forward the message, inner exception or serialization data to LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for InvalidDataTypeException.
	/// </summary>
	[Serializable]
	public class InvalidDataTypeException : Core.Types.LocalizableException
	{
		public InvalidDataTypeException(ResourceString resourceMessage) : base(resourceMessage)
		{
		}

		protected InvalidDataTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public InvalidDataTypeException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException)
		{
		}
	}
}
