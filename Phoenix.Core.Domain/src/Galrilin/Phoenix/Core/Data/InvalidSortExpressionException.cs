/*
 * Localizable exception that carries the sort expression that failed. The other two public
 * constructors chain to the three-argument one, which alone stores the expression.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for InvalidSortExpressionException.
	/// </summary>
	[Serializable]
	public class InvalidSortExpressionException : LocalizableException
	{
		#region Fields

		/// <summary>
		/// Starts as an empty string; only the three-argument constructor overwrites it.
		/// </summary>
		private string sortExpression = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Passes ResourceString.Empty as the message and null as the inner exception, so only the
		/// expression is supplied.
		/// </summary>
		public InvalidSortExpressionException(string sortExpression) : this(ResourceString.Empty, sortExpression, null) { }

		protected InvalidSortExpressionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public InvalidSortExpressionException(ResourceString resourceMessage, string sortExpression) : this(resourceMessage, sortExpression, null) { }

		public InvalidSortExpressionException(ResourceString resourceMessage, string sortExpression, Exception innerException) : base(resourceMessage, innerException)
		{
			this.sortExpression = sortExpression;
		}

		#endregion

		#region Properties

		public string SortExpression => (sortExpression);

		#endregion
	}
}
