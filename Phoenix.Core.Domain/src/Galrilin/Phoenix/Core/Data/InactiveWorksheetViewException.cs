/*
 * Localizable exception for a worksheet view that is not active. It adds no members; its
 * constructors only pass the message, inner exception or serialization data to the base.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	[Serializable]
	public class InactiveWorksheetViewException : LocalizableException
	{
		public InactiveWorksheetViewException(ResourceString resourceMessage) : base(resourceMessage)
		{
		}

		public InactiveWorksheetViewException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException)
		{
		}

		protected InactiveWorksheetViewException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
