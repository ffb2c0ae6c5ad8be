#region using statements

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.TouchstoneSearch;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Utils.SharedRun;

using Galrilin.Phoenix.Core.Objects.Common;

#endregion

// ReSharper disable once CheckNamespace
namespace Galrilin.Phoenix.Core.Objects.Common.Imaging
{
	/// <summary>
	/// Result that holds a <see cref="IImageObject" /> object.
	/// </summary>
	[Serializable]
	public class ImageObjectResult : ResultBase, IImageObjectResult
	{
		#region NonSerialized Fields

		[NonSerialized]
		private static object lockObject = new object();

		[NonSerialized]
		private static int resultSetImageIndex = -1;

		[NonSerialized]
		private static int resultNotSetImageIndex = -1;

		#endregion

		#region Serialized Fields
		/// <summary>
		/// Only the object's identifier is serialized. The object itself is looked up again through
		/// ObjectBrowserService on each access.
		/// </summary>
		private ObjectIdentifier resultImageObjectId;
		#endregion

		#region Constructors & Finalizers

		/// <summary>
		/// Constructs a <see cref="ImageObjectResult" />.
		/// </summary>
		/// <param name="name">Name of the <see cref="ImageObjectResult" />.</param>
		public ImageObjectResult(Types.ResourceString name)
			: base(name)
		{
		}

		/// <summary>
		/// Constructs a <see cref="ImageObjectResult" />.
		/// </summary>
		/// <param name="name">Name of the <see cref="ImageObjectResult" />.</param>
		/// <param name="executableId">Guid of the <see cref="IExecutable" /> to which this <see cref="ImageObjectResult" /> belongs.</param>
		public ImageObjectResult(Types.ResourceString name, Guid executableId)
			: base(name, executableId)
		{
		}

		/// <summary>
		/// Constructs a <see cref="ImageObjectResult" />.
		/// </summary>
		/// <param name="name">Name of the <see cref="ImageObjectResult" />.</param>
		/// <param name="executable">Instance of the <see cref="IExecutable" /> to which this <see cref="ImageObjectResult" /> belongs.</param>
		public ImageObjectResult(Types.ResourceString name, IExecutable executable)
			: base(name, executable)
		{
		}

		/// <summary>Deserialization constructor.</summary>
		/// <param name="info">The <see cref="SerializationInfo" />.</param>
		/// <param name="context">The <see cref="StreamingContext" />.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected ImageObjectResult(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion

		/// <summary>
		/// Gets the <see cref="IImageObject" /> held by this <see cref="ImageObjectResult" />.
		/// </summary>
		/// <returns>The <see cref="IImageObject" /> held by this <see cref="ImageObjectResult" />.</returns>
		public IImageObject GetResultImageObject()
		{
			IImageObject imageObject = null;
			if (resultImageObjectId != null)
			{
				imageObject = ServiceManager.ObjectBrowserService.GetObject(resultImageObjectId) as IImageObject;
			}
			return imageObject;
		}

		#region Object mapping methods

		/// <summary>
		/// Constructs a new <see cref="IResultId" /> to bind to this <see cref="IResult" /></summary>
		/// <param name="id">The Id of the <see cref="IResult" />.</param>
		/// <param name="executableId">The Id of the <see cref="IExecutable" /> the <see cref="IResult" /> has been added to.</param>
		/// <returns>The constructed <see cref="IResultId" />.</returns>
		protected override IResultId CreateResultId(Guid id, Guid executableId)
		{
			return new ImageObjectResultId(id, executableId);
		}

		/// <summary>
		/// Gets the result object.
		/// </summary>
		/// <returns>
		/// The result object.
		/// </returns>
		protected override object GetResultObject()
		{
			object objectToReturn = null;

			if (resultImageObjectId != null)
			{
				objectToReturn = ServiceManager.ObjectBrowserService.GetObject(resultImageObjectId);
			}
			return objectToReturn;
		}

		/// <summary>
		/// Sets the result object.
		/// </summary>
		/// <param name="value">The result value.</param>
		/// <returns>True if the new mapping is valid.</returns>
		protected override bool SetResultObject(object value)
		{
			bool hasValidMapping = false;

			// Reference comparison. Setting the current object again returns false and does not
			// re-attach it.
			if (value != GetResultObject())
			{
				// The previous object is detached before the identifier is replaced, so the result
				// is never attached to two objects.
				if (resultImageObjectId != null)
				{
					DetachResultObject();
				}
				if (value == null)
				{
					resultImageObjectId = null;
				}
				else
				{
					// A non-image value clears the identifier and attaches nothing, yet the method
					// still reports a valid mapping.
					if (value is IImageObject)
					{
						resultImageObjectId = (value as IImageObject).GetObjectIdentifier();
						AttachResultObject(value as IImageObject);
					}
					//else error -- can only be result image object.
				}
				hasValidMapping = true;
			}

			return hasValidMapping;
		}
		#endregion

		#region IListItemSupport Members

		/// <summary>Gets the ImageIndex for <see cref="IListItemSupport" />.</summary>
		/// <returns>An index of Image for the rendering</returns>
		protected override int GetResultSetImageIndex()
		{
			// Double-checked lock on the shared lockObject.
			if (resultSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultSetImageIndex == -1)
					{
						resultSetImageIndex =
							Utils.ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Objects.Common.Imaging.Images.imageResultSet.png");
					}
				}
			}
			return resultSetImageIndex;
		}

		/// <summary>Gets the ImageIndex for <see cref="IListItemSupport" />.</summary>
		/// <returns>An index of Image for the rendering</returns>
		protected override int GetResultNotSetImageIndex()
		{
			if (resultNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultNotSetImageIndex == -1)
					{
						resultNotSetImageIndex =
							ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Objects.Common.Imaging.Images.imageResultNotSet.png");
					}
				}
			}
			return resultNotSetImageIndex;
		}

		#endregion

	}
}
