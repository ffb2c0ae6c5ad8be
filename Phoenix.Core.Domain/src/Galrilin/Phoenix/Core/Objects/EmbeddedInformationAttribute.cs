using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Embedded information attribute
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
	public class EmbeddedInformationAttribute : InformationAttribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="resourceType">The type for which resources are to be obtained.</param>
		/// <param name="resourceName">The name of the embedded resource</param>
		/// <param name="messageName">Resource name of the message to use</param>
		public EmbeddedInformationAttribute(Type resourceType, string resourceName, string messageName)
			: this(resourceType, resourceName, messageName, 0)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="resourceType">The type for which resources are to be obtained.</param>
		/// <param name="resourceName">The name of the embedded resource</param>
		/// <param name="messageName">Resource name of the message to use</param>
		/// <param name="orderIndex">Order index</param>
		public EmbeddedInformationAttribute(Type resourceType, string resourceName, string messageName, int orderIndex)
			: base(resourceType, resourceName, messageName, string.Empty, orderIndex)
		{
		}
	}
}
