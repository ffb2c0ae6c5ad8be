using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Exception for objects being added to types they are not compatible with.
	/// </summary>
	[Serializable]
	public class IncompatibleParentException : ObjectException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="resourceMessage">A specially formatted string containing a message from a .resx file, with substitution values,
		/// which will be used as the exception message.</param>
        public IncompatibleParentException(ResourceString resourceMessage) : base(resourceMessage)
		{
		}

        /// <summary>
        /// Deserialization constructor for supporting .NET Remoting
        /// </summary>
        public IncompatibleParentException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

        /// <summary>
        /// Constructor that supplies an Inner Exception to the base constructor.
        /// </summary>
        /// <param name="resourceMessage">A specially formatted string containing a message from a .resx file, with substitution values,
        /// which will be used as the exception message.</param>
        public IncompatibleParentException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException)
        {
        }
	}

}
