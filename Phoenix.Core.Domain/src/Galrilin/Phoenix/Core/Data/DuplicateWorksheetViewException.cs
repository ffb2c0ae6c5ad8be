/*
 * Localizable exception for a worksheet view that duplicates an existing one. Each constructor
 * just hands its message and optional inner exception to LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for DuplicateWorksheetViewException.
	/// </summary>
	[Serializable]
	public class DuplicateWorksheetViewException : Core.Types.LocalizableException
	{
		public DuplicateWorksheetViewException(ResourceString resourceMessage) : base(resourceMessage) { }

		public DuplicateWorksheetViewException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException) { }

		/// <summary>
		/// Deserialization constructor; there is no extra state to restore.
		/// </summary>
		protected DuplicateWorksheetViewException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
