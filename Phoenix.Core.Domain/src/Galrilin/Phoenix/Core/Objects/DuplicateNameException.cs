using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Exception thrown when a duplicate name is detected and the data model requires all names to be unique
	/// within a given context.
	/// </summary>
	[Serializable]
	public class DuplicateNameException : ObjectException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="resourceMessage">A specially formatted string containing a message from a .resx file, with substitution values,
		/// which will be used as the exception message.</param>
        public DuplicateNameException(ResourceString resourceMessage) : base(resourceMessage)
		{
		}

        /// <summary>
        /// Deserialization constructor for supporting .NET Remoting
        /// </summary>
		public DuplicateNameException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

        /// <summary>
        /// Constructor that supplies an Inner Exception to the base constructor.
        /// </summary>
        /// <param name="resourceMessage">A specially formatted string containing a message from a .resx file, with substitution values,
        /// which will be used as the exception message.</param>
        public DuplicateNameException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException)
		{
		}
	}
}
