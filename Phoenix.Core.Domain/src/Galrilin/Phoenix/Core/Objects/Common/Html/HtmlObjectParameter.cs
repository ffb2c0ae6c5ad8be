using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Common.Html
{
	/// <summary>
	/// A parameter that accepts <see cref="HtmlObject"/>.
	/// </summary>
	[Serializable]
	public class HtmlObjectParameter : ParameterBase, IHtmlObjectParameter
	{
		#region Constructors
		/// <summary>
		/// Constructor that initializes each parameter based on the parameter component attributes..
		/// </summary>
		/// <param name="name"></param>
		public HtmlObjectParameter(ResourceString name)
			: base(name)
		{ }

		/// <summary>
		/// Constructor that initializes each parameter based on the parameter component attributes..
		/// </summary>
		/// <param name="name"></param>
		/// <param name="executableId">The executable associated with this parameter</param>
		public HtmlObjectParameter(ResourceString name, Guid executableId)
			: base(name, executableId)
		{ }
		#endregion

		#region Serialization
		/// <summary>
		/// Constructor used during serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected HtmlObjectParameter(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
		#endregion

		#region IHtmlObjectParameter Members

		/// <summary>
		/// Gets the mapped HtmlObject value.
		/// </summary>
		/// <returns></returns>
		public HtmlObject GetMappedHtmlObject()
		{
			// An object id takes priority over a result id. SetInputObject keeps at most one of
			// them set.
			HtmlObject mappedHtmlObject = null;

			if (this.mappedHtmlObjectId != null)
			{
				mappedHtmlObject = ServiceManager.ObjectBrowserService.GetObject(this.mappedHtmlObjectId) as HtmlObject;
			}
			else if (this.mappedHtmlObjectResultId != null)
			{
				// Takes the object produced by the mapped result. GetResult returning null would
				// throw here.
				mappedHtmlObject = this.mappedHtmlObjectResultId.GetResult().ResultObject as HtmlObject;
			}
			
			return mappedHtmlObject;
		}

		/// <summary>
		/// Gets the mapped HtmlObjectResult value.
		/// </summary>
		/// <returns></returns>
		public IHtmlObjectResult GetMappedHtmlResult()
		{
			// Only a result mapping yields a value, so a direct object mapping gives null.
			IHtmlObjectResult mappedHtmlObject = null;
			if (this.mappedHtmlObjectResultId != null)
			{
				mappedHtmlObject = this.mappedHtmlObjectResultId.GetResult() as IHtmlObjectResult;
			}

			return mappedHtmlObject;
		}
		#endregion		

		#region Properties

		#region MappedResultId
		/// <summary>
		/// Gets the mapped result.
		/// </summary>
		/// <value>The mapped result id.</value>
		public override IResultId MappedResultId
		{
			get { return this.mappedHtmlObjectResultId; }
		}
		#endregion

		#region AcceptedTypes
		/// <summary>
		/// Gets the list of accepted types for this instance.
		/// </summary>
		/// <value></value>
		public override IList<Type> AcceptedTypes
		{
			get { return getAcceptedTypes(); }
		}
		#endregion

		#endregion

		#region Methods

		#region CreateParameterId
		/// <summary>
		/// Factory method for creating a parameter id for this parameter type
		/// </summary>
		/// <param name="id"></param>
		/// <param name="executableId"></param>
		/// <returns></returns>
		protected override IParameterId CreateParameterId(Guid id, Guid executableId)
		{
			return new HtmlObjectParameterId(id, executableId);
		}
		#endregion

		#region GetInputObject
		/// <summary>
		/// Get the input object.
		/// </summary>
		/// <returns></returns>
		protected override object GetInputObject()
		{
			object inputObject = null;

			// Returns the result itself, not its object, so callers get either an HtmlObject or
			// the result.
			if (this.mappedHtmlObjectId != null)
			{
				inputObject = ServiceManager.ObjectBrowserService.GetObject(this.mappedHtmlObjectId);
			}
			else if (this.mappedHtmlObjectResultId != null)
			{
				inputObject = this.mappedHtmlObjectResultId.GetResult();
			}

			return inputObject;
		}
		#endregion

		#region SetInputObject
		/// <summary>
		/// Set the input object.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override bool SetInputObject(object value)
		{
			bool changed = false;

			// Compares by reference against the freshly resolved current input.
			if (value != this.GetInputObject())
			{
				if (value == null)
				{
					this.mappedHtmlObjectId = null;
					this.mappedHtmlObjectResultId = null;
					changed = true;
				}
				else
				{
					// Any other type is ignored: the mappings stay as they were and false is
					// returned.
					if (value is HtmlObject)
					{
						this.mappedHtmlObjectId = (value as HtmlObject).GetObjectIdentifier();
						this.mappedHtmlObjectResultId = null;
						changed = true;
					}
					else if (value is HtmlObjectResult)
					{
						this.mappedHtmlObjectId = null;
						// Only a result whose Id is an HtmlObjectResultId can map. Any other id
						// leaves both fields null, and changed is still true.
						this.mappedHtmlObjectResultId = (value as HtmlObjectResult).Id as HtmlObjectResultId;
						changed = true;
					}
					else if (value is HtmlObjectResultId)
					{
						this.mappedHtmlObjectId = null;
						this.mappedHtmlObjectResultId = value as HtmlObjectResultId;
						changed = true;
					}
				}
			}

			return changed;
		}
		#endregion

		#region GetParameterSetImageIndex
		/// <summary>
		/// Gets the object image index if the value is set.
		/// </summary>
		/// <returns></returns>
		protected override int GetParameterSetImageIndex()
		{
			// Double-checked locking, so the image resource is loaded only once per process. The
			// -1 sentinel means not loaded.
			if (parameterSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterSetImageIndex == -1)
					{
						parameterSetImageIndex = ResourceUtils.GetImageFromResource(this.GetType(), "Galrilin.Phoenix.Core.Objects.Common.Html.Images.htmlParameterSet.png");
					}
				}
			}

			return parameterSetImageIndex;
		}
		#endregion

		#region GetParameterNotSetImageIndex
		/// <summary>
		/// Gets the object image index if the value is not set.
		/// </summary>
		/// <returns></returns>
		protected override int GetParameterNotSetImageIndex()
		{
            if (parameterNotSetImageIndex == -1)
            {
                lock (lockObject)
                {
                    if (parameterNotSetImageIndex == -1)
                    {
                        parameterNotSetImageIndex = ResourceUtils.GetImageFromResource(this.GetType(), "Galrilin.Phoenix.Core.Objects.Common.Html.Images.htmlParameterNotSet.png");
                    }
                }
            }

			return parameterNotSetImageIndex;
		}
		#endregion

		#region GetAcceptedTypes
		/// <summary>
		/// Gets the list of accepted types for this parameter.
		/// </summary>
		/// <returns></returns>
		private static List<Type> getAcceptedTypes()
		{
			// The list is built once and shared by all instances, so callers must not change it.
			if (htmlObjectAcceptedTypes == null)
			{
				lock (lockObject)
				{
					if (htmlObjectAcceptedTypes == null)
					{
						List<Type> acceptedTypes;
						acceptedTypes = new List<Type>(new Type[] {typeof(HtmlObject),
														   typeof(HtmlObjectResult)});
						htmlObjectAcceptedTypes = acceptedTypes;
					}
				}
			}

			return htmlObjectAcceptedTypes;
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
		private static int parameterSetImageIndex = -1;

		/// <summary>
		/// The image index for unset parameters 
		/// </summary>
		[NonSerialized]
		private static int parameterNotSetImageIndex = -1;

		/// <summary>
		/// This parameter accepts HtmlObject and HtmlObjectResult types.
		/// </summary>
		[NonSerialized]
		private static List<Type> htmlObjectAcceptedTypes = null;
		#endregion

		#endregion

		#region Fields

		/// <summary>
		/// At most one of these is non-null. Both null means the parameter is unset.
		/// </summary>
		private ObjectIdentifier mappedHtmlObjectId = null;
		private HtmlObjectResultId mappedHtmlObjectResultId = null;

		#endregion
	}
}
