/*
 * Localizable exception for a column that duplicates an existing one. Its constructors only
 * forward the resource message and optional inner exception to LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for DuplicateColumnException.
	/// </summary>
	[Serializable]
	public class DuplicateColumnException : Core.Types.LocalizableException
	{
		public DuplicateColumnException(ResourceString resourceMessage) : base(resourceMessage) { }
		public DuplicateColumnException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException) { }
		/// <summary>
		/// Deserialization constructor; the class adds no state of its own.
		/// </summary>
		protected DuplicateColumnException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
