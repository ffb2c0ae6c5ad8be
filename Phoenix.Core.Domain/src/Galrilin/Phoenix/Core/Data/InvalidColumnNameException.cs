/*
 * Reports a rejected column name and keeps that name for callers. The message comes from the data
 * resource strings.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	public class InvalidColumnNameException : LocalizableException
	{
		#region Fields

		private string invalidColumnName;

		#endregion

		#region Constructors

		/// <summary>
		/// Builds the default message keyed "invalid.column.name" with the name as its argument,
		/// then chains on, so the name is stored in one place.
		/// </summary>
		public InvalidColumnNameException(string invalidColumnName) : this(getDefaultMessage(invalidColumnName), invalidColumnName) { }

		public InvalidColumnNameException(ResourceString message, string invalidColumnName) : base(message)
		{
			this.invalidColumnName = invalidColumnName;
		}

		public InvalidColumnNameException(ResourceString message, Exception innerException, string invalidColumnName) : base(message, innerException)
		{
			this.invalidColumnName = invalidColumnName;
		}

		protected InvalidColumnNameException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion

		#region Properties

		public string InvalidColumnName => (invalidColumnName);

		#endregion

		#region Helper Methods

		/// <summary>
		/// Must be static because it runs inside the this(...) initializer, before any instance
		/// member is usable.
		/// </summary>
		private static ResourceString getDefaultMessage(string columnName)
		{
			return ResourceStringHelper.GetDataResourceString("invalid.column.name", columnName);
		}

		#endregion
	}
}
