/*
 * Localizable exception for a failure while joining worksheets. The constructors only forward the
 * message, inner exception or serialization data to LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for WorksheetJoinException.
	/// </summary>
	[Serializable]
	public class WorksheetJoinException : Core.Types.LocalizableException
	{
		public WorksheetJoinException(ResourceString message) : base(message)
		{
		}

		protected WorksheetJoinException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public WorksheetJoinException(ResourceString message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
