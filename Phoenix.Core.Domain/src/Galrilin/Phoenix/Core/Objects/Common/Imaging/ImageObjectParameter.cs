#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.ResultSetManagement;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;

using Galrilin.Phoenix.Core.Objects.Common;

#endregion

// ReSharper disable once CheckNamespace
namespace Galrilin.Phoenix.Core.Objects.Common.Imaging
{
	/// <summary>
	/// A <see cref="ParameterBase" /> concrete class for an <see cref="IImageObject" /> parameters.
	/// </summary>
	[Serializable]
	public class ImageObjectParameter : ParameterBase, IImageObjectParameter
	{
		/// <summary>
		/// A single lock guards every lazily built static on this type.
		/// </summary>
		[NonSerialized]
		private static object lockObject = new object();

		[NonSerialized]
		private static int parameterSetImageIndex = -1;

		[NonSerialized]
		private static int parameterNotSetImageIndex = -1;

		/// <summary>
		/// At most one of these two fields is non-null. SetInputObject always clears the other one.
		/// </summary>
		private ObjectIdentifier mappedImageObjectId;
		private ImageObjectResultId mappedImageObjectResultId;

		/// <summary>Constructor.</summary>
		/// <param name="name">A <see cref="ResourceString" /> identifying the <see cref="ParameterBase" />.</param>
		public ImageObjectParameter(Types.ResourceString name)
			: base(name)
		{
		}

		/// <summary>Constructor.</summary>
		/// <param name="name">A <see cref="ResourceString" /> identifying the <see cref="ParameterBase" />.</param>
		/// <param name="executableId">Id of the <see cref="IExecutable" /> to which this <see cref="ParameterBase" /> applies.</param>
		public ImageObjectParameter(Types.ResourceString name, Guid executableId)
			: base(name, executableId)
		{
		}

		/// <summary>Deserialization constructor.</summary>
		/// <param name="info">The <see cref="SerializationInfo" />.</param>
		/// <param name="context">The <see cref="StreamingContext" />.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected ImageObjectParameter(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Gets the <see cref="IImageObject" /> to which this <see cref="ImageObjectParameter" /> has been mapped.
		/// </summary>
		/// <returns>The <see cref="IImageObject" /> to which this <see cref="ImageObjectParameter" /> has been mapped.</returns>
		public IImageObject GetMappedImageObject()
		{
			IImageObject imageObject = null;
			if (mappedImageObjectId != null)
			{
				// A directly mapped object takes precedence over a mapped result.
				imageObject = ServiceManager.ObjectBrowserService.GetObject(mappedImageObjectId) as IImageObject;
			}
			else if (mappedImageObjectResultId != null)
			{
				// If GetResult returns null, this line throws rather than returning null.
				imageObject = mappedImageObjectResultId.GetResult().ResultObject as IImageObject;
			}
			return imageObject;
		}

		/// <summary>
		/// Gets the <see cref="IImageObjectResult"/> to which this <see cref="ImageObjectParameter "/> has been mapped.
		/// </summary>
		/// <returns>The <see cref="IImageObjectResult"/> to which this <see cref="ImageObjectParameter "/> has been mapped.</returns>
		public IImageObjectResult GetMappedImageResult()
		{
			IImageObjectResult result = null;
			if (mappedImageObjectResultId != null)
			{
				result = mappedImageObjectResultId.GetResult() as IImageObjectResult;
			}
			return result;
		}

		/// <summary>
		/// The <see cref="IResultId" /> of the mapped <see cref="IResult" />.
		/// </summary>
		/// <value>The <see cref="IResultId" /> of the mapped <see cref="IResult" />.</value>
		public override IResultId MappedResultId
		{
			get { return mappedImageObjectResultId; }
		}

		/// <summary>Gets the List of Accepted Parameter Types</summary>
		/// <value>A List of Supported <see cref="Type" />.</value>
		public override IList<Type> AcceptedTypes
		{
			get { return getAcceptedTypes(); }
		}

		#region Object mapping methods
		/// <summary>
		/// Constructs a new <see cref="IParameterId" /> to bind to this <see cref="IParameter" /></summary>
		/// <param name="id">The Id of the <see cref="IParameter" />.</param>
		/// <param name="executableId">The Id of the <see cref="IExecutable" /> the <see cref="IParameter" /> has been added to.</param>
		/// <returns>The constructed <see cref="IParameterId" />.</returns>
		protected override IParameterId CreateParameterId(Guid id, Guid executableId)
		{
			return new ImageObjectParameterId(id, executableId);
		}

		/// <summary>
		/// Gets the mapped object.
		/// </summary>
		/// <returns>
		/// The mapped object.
		/// </returns>
		protected override object GetInputObject()
		{
			object objectToReturn = null;

			if (mappedImageObjectId != null)
			{
				objectToReturn = ServiceManager.ObjectBrowserService.GetObject(mappedImageObjectId);
			}
			else if (mappedImageObjectResultId != null)
			{
				objectToReturn = mappedImageObjectResultId.GetResult();
			}
			return objectToReturn;
		}
		
		/// <summary>
		/// Sets the mapped object.
		/// </summary>
		/// <param name="value">The mapped value.</param>
		/// <returns>True if the new mapping is valid.</returns>
		protected override bool SetInputObject(object value)
		{
			bool hasValidMapping = false;
			
			// Reference comparison. Mapping the current input again returns false and leaves the
			// mapping unchanged.
			if (value != GetInputObject())
			{
				if (value == null)
				{
					mappedImageObjectId = null;
					mappedImageObjectResultId = null;
					hasValidMapping = true;
				}
				else
				{
					// A value of any other type leaves the existing mapping in place and returns
					// false.
					if (value is IImageObject)
					{
						mappedImageObjectId = (value as IImageObject).GetObjectIdentifier();
						mappedImageObjectResultId = null;
						hasValidMapping = true;
					}
					else if (value is ImageObjectResult)
					{
						mappedImageObjectId = null;
						// If the result's Id is not an ImageObjectResultId, the "as" yields null,
						// so both fields end up null even though true is returned.
						mappedImageObjectResultId = (value as ImageObjectResult).Id as ImageObjectResultId;
						hasValidMapping = true;
					}
				}
			}
			
			return hasValidMapping;
		}
		#endregion

		private static List<Type> getAcceptedTypes()
		{
			// Double-checked lock, so the list is built at most once even when the first calls run
			// at the same time.
			if (imageObjectAcceptedTypes == null)
			{
				lock (lockObject)
				{
					if (imageObjectAcceptedTypes == null)
					{
						imageObjectAcceptedTypes = new List<Type> { typeof(IImageObject), typeof(ImageObjectResult) };
					}
				}
			}
			return imageObjectAcceptedTypes;
		}

		[NonSerialized]
		private static List<Type> imageObjectAcceptedTypes;

		#region IListItemSupport Members

		/// <summary>Gets the ImageIndex for <see cref="IListItemSupport" />.</summary>
		/// <returns>An index of Image for the rendering</returns>
		protected override int GetParameterSetImageIndex()
		{
			// -1 means the resource is not loaded yet. The value is checked again inside the lock
			// before loading.
			if (parameterSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterSetImageIndex == -1)
					{
						parameterSetImageIndex =
							Utils.ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Objects.Common.Imaging.Images.imageParameterSet.png");
					}
				}
			}
			return parameterSetImageIndex;
		}

		/// <summary>Gets the ImageIndex for <see cref="IListItemSupport" />.</summary>
		/// <returns>An index of Image for the rendering</returns>
		protected override int GetParameterNotSetImageIndex()
		{
			if (parameterNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterNotSetImageIndex == -1)
					{
						parameterNotSetImageIndex =
							ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Objects.Common.Imaging.Images.imageParameterNotSet.png");
					}
				}
			}
			return parameterNotSetImageIndex;
		}

		#endregion
	}
}
