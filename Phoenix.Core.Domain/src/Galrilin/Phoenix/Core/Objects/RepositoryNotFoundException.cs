using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Thrown with a localized message when a repository cannot be located.
	/// </summary>
	[Serializable]
	public class RepositoryNotFoundException : LocalizableException
	{
		public RepositoryNotFoundException(ResourceString message) : base(message)
		{
		}

		/// <summary>
		/// A constructor we need for serialization (needed for .NET remoting)
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected RepositoryNotFoundException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		public RepositoryNotFoundException(ResourceString message, Exception innerException) : 
			base(message, innerException)
		{
		}
	}
}
