#region Using Directives

using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Objects.Executable;

using Galrilin.Phoenix.Core.Objects.Common;


#endregion

// ReSharper disable once CheckNamespace
namespace Galrilin.Phoenix.Core.Objects.Common.Imaging
{

	/// <summary>
	/// A concrete class which implements <see cref="ResultIdBase"/>
	/// </summary>
	[Serializable]
	public class ImageObjectResultId : ResultIdBase, IImageObjectResultId
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">The id of the <see cref="ResultIdBase"/>.</param>
		/// <param name="executableId">The id of the <see cref="IExecutable"/> owing this <see cref="IResultId"/>.</param>
		public ImageObjectResultId(Guid id, Guid executableId)
			: base(id, executableId)
		{
		}

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected ImageObjectResultId(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Gets the <see cref="IImageObjectResult"/> to which this <see cref="ResultIdBase"/> is linked.
		/// </summary>
		/// <returns>The <see cref="IImageObjectResult"/> identified by this <see cref="ResultIdBase"/>.</returns>
		public IImageObjectResult GetTextObjectResult()
		{
			// Returns null when the linked result is not an IImageObjectResult.
			return GetResult() as IImageObjectResult;
		}
  }
}
