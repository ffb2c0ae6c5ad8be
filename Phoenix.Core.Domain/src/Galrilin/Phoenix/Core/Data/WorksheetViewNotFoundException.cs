/*
 * Localizable exception for a worksheet view that could not be found. It holds no extra state;
 * every constructor forwards to LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	[Serializable]
	public class WorksheetViewNotFoundException : Core.Types.LocalizableException
	{
		public WorksheetViewNotFoundException(ResourceString resourceMessage) : base(resourceMessage) { }
		public WorksheetViewNotFoundException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException) { }
		/// <summary>
		/// Deserialization constructor; the class has nothing of its own to restore.
		/// </summary>
		protected WorksheetViewNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
