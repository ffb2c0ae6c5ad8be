/*
 * Localizable exception for a sort expression that could not be handled. Its constructors only
 * pass the message, inner exception or serialization data to LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for SortExpressionException.
	/// </summary>
	[Serializable]
	public class SortExpressionException : Core.Types.LocalizableException
	{
		public SortExpressionException(ResourceString message) : base(message)
		{
		}

		protected SortExpressionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public SortExpressionException(ResourceString message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
