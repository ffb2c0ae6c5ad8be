using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Common.Html
{
	/// <summary>
	/// Represents the result of a <see cref="IExecutableObject">IExecutable</see>  subclass that returns a <see cref="HtmlObject"/> object.
	/// </summary>
	[Serializable]
	[AssignableAsSource]
	public class HtmlObjectResult : ResultBase, IHtmlObjectResult
	{
		#region Constructors

		public HtmlObjectResult(ResourceString name)
			: base(name)
		{ }

		public HtmlObjectResult(ResourceString name, Guid executableId)
			: base(name, executableId)
		{ }

		public HtmlObjectResult(ResourceString name, IExecutable executable)
			: base(name, executable)
		{ }
		#endregion

		#region Serialization

		/// <summary>
		/// Constructor used during serialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected HtmlObjectResult(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		#endregion

		#region IHtmlObjectResult Members

		/// <summary>
		/// Gets the result html object.
		/// </summary>
		/// <returns></returns>
		public HtmlObject GetResultHtmlObject()
		{
			HtmlObject resultHtml = null;
			// Holds only an identifier, so the object comes from the object browser and can be
			// null if it is no longer there.
			if (this.resultHtmlObjectId != null)
			{
				resultHtml = ServiceManager.ObjectBrowserService.GetObject(this.resultHtmlObjectId) as HtmlObject;
			}

			return resultHtml;
		}
		#endregion

		#region Methods

		#region CreateResultId
		/// <summary>
		/// Factory method for creatign result ids ofr this type of result
		/// </summary>
		/// <param name="id"></param>
		/// <param name="executableId"></param>
		/// <returns></returns>
		protected override IResultId CreateResultId(Guid id, Guid executableId)
		{
			return new HtmlObjectResultId(id, executableId);
		}
		#endregion



		#region GetResultObject
		/// <summary>
		/// Gets the result object.
		/// </summary>
		/// <returns></returns>
		protected override object GetResultObject()
		{
			object resultObject = null;
			if (this.resultHtmlObjectId != null)
			{
				resultObject = ServiceManager.ObjectBrowserService.GetObject(this.resultHtmlObjectId);
			}

			return resultObject;
		}
		#endregion

		#region SetResultObject
		/// <summary>
		/// Sets the result object.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>True if the value is actually set.</returns>
		protected override bool SetResultObject(object value)
		{
			bool changed = false;

			// Any earlier object is detached before the new one is stored and attached, so it is
			// never left attached.
			if (value != this.GetResultObject())
			{
				if (this.resultHtmlObjectId != null)
				{
					// Detach the associations of the result object
					this.DetachResultObject();
				}

				if (value == null)
				{
					this.resultHtmlObjectId = null;
				}
				else if (value is HtmlObject)
				{
					this.resultHtmlObjectId = (value as HtmlObject).GetObjectIdentifier();

					this.AttachResultObject(value as HtmlObject);
				}

				changed = true;
			}

			return changed;
		}
		#endregion

		#region GetResultSetImageIndex
		/// <summary>
		/// Gets the object image index if the value is set.
		/// </summary>
		/// <returns></returns>
		protected override int GetResultSetImageIndex()
		{
			// Loaded once under the lock. Results share the lock and sentinel with nothing outside
			// this class.
			if (resultSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultSetImageIndex == -1)
					{
						resultSetImageIndex = ResourceUtils.GetImageFromResource(typeof(HtmlObjectResult), "Galrilin.Phoenix.Core.Objects.Common.Html.Images.htmlResultSet.png");
					}
				}
			}

			return resultSetImageIndex;
		}
		#endregion

		#region GetResultNotSetImageIndex
		/// <summary>
		/// Gets the object image index if the value is not set.
		/// </summary>
		/// <returns></returns>
		protected override int GetResultNotSetImageIndex()
		{
			if (resultNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultNotSetImageIndex == -1)
					{
						resultNotSetImageIndex = ResourceUtils.GetImageFromResource(typeof(HtmlObjectResult), "Galrilin.Phoenix.Core.Objects.Common.Html.Images.htmlResultNotSet.png");
					}
				}
			}

			return resultNotSetImageIndex;
		}
		#endregion

		#endregion

		#region Static instance members

		#region Class instance members

		/// <summary>
		/// An object for synchronization of static members.
		/// </summary>
		[NonSerialized]
		private static object lockObject = new object();

		/// <summary>
		/// The image index for set parameters
		/// </summary>
		[NonSerialized]
		private static int resultSetImageIndex = -1;

		/// <summary>
		/// The image index for unset parameters 
		/// </summary>
		[NonSerialized]
		private static int resultNotSetImageIndex = -1;
		#endregion

		#endregion

		#region Fields
		/// <summary>
		/// Result html object id
		/// </summary>
		private ObjectIdentifier resultHtmlObjectId = null;
		#endregion
	}
}
