/*
 * Localizable exception for a worksheet view that is not valid. It declares no state; every
 * constructor just forwards to LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	[Serializable]
	public class InvalidWorksheetViewException : LocalizableException
	{
		public InvalidWorksheetViewException(ResourceString resourceMessage) : base(resourceMessage) { }
		public InvalidWorksheetViewException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException) { }
		protected InvalidWorksheetViewException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
