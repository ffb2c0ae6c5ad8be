#region Using Directives

using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.ResultSetManagement;
using Galrilin.Phoenix.Core.Services;

using Galrilin.Phoenix.Core.Objects.Common;

#endregion

// ReSharper disable once CheckNamespace
namespace Galrilin.Phoenix.Core.Objects.Common.Imaging
{
	/// <summary>
	/// A concrete class which implements <see cref="ParameterIdBase"/>
	/// </summary>
	[Serializable]
	public class ImageObjectParameterId : ParameterIdBase, IImageObjectParameterId
	{
		/// <summary>Constructor.</summary>
		/// <param name="id">Id of the <see cref="ImageObjectParameter" />.</param>
		/// <param name="executableId">Id of the <see cref="IExecutable" /> to which this <see cref="ImageObjectParameter" /> applies.</param>
		public ImageObjectParameterId(Guid id, Guid executableId)
			: base(id, executableId)
		{
		}

		/// <summary>Deserialization constructor.</summary>
		/// <param name="info">The <see cref="SerializationInfo" />.</param>
		/// <param name="context">The <see cref="StreamingContext" />.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected ImageObjectParameterId(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#region IImageObjectParameterId Members

		/// <summary>
		/// Gets the <see cref="IParameter"/> to which this <see cref="IParameterId"/> is linked.
		/// </summary>
		/// <returns>The <see cref="IParameter"/> identified by this <see cref="ParameterIdBase"/>.</returns>
		public IImageObjectParameter GetImageObjectParameter()
		{
			// Returns null if the linked parameter is not an IImageObjectParameter.
			return GetParameter() as IImageObjectParameter;
		}

		#endregion
	}
}
