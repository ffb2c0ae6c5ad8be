/*
 * Binds an executable's input to a shortcut, either directly by the shortcut's object identifier
 * or through the id of a shortcut result produced by another executable. At most one of the two
 * identifiers is set at a time; SetInputObject clears the other, along with the cached shortcut,
 * whenever it changes the binding. Lookups resolve the identifier through the object browser
 * service or through the result id, and a directly found shortcut is cached in a field that is not
 * serialized. The icons and the list of accepted types are built once and shared by every instance
 * behind one lock.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using System.Windows.Forms;
using System.Collections;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut
{
	[Serializable]
	public class ShortcutObjectParameter : ParameterBase, IShortcutObjectParameter
	{
		#region Private Fields

		/// <summary>
		/// Guards all three lazily built static values.
		/// </summary>
		[NonSerialized]
		private static object lockObject = new object();
		[NonSerialized]
		private static int parameterSetImageIndex = -1;
		[NonSerialized]
		private static int parameterNotSetImageIndex = -1;

		[NonSerialized]
		private static List<Type> shortcutObjectAcceptedTypes;

		/// <summary>
		/// Not serialized, so after deserialization it is null and is resolved again from the
		/// identifiers on first use.
		/// </summary>
		[NonSerialized]
		private ShortcutObject mappedShortcutObject;

		ObjectIdentifier mappedShortcutObjectId;
		ShortcutObjectResultId mappedShortcutObjectResultId;

		#endregion

		#region Constructors

		public ShortcutObjectParameter(ResourceString name) :
			base(name)
		{
		}

		public ShortcutObjectParameter(ResourceString name, Guid executableId) :
			base(name, executableId)
		{
		}

		#endregion

		#region Constructors - Serialization

		protected ShortcutObjectParameter
			(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
			{
			}

		#endregion

		#region Public Methods

		/// <summary>
		/// Prefers the direct identifier; only when that yields nothing is the shortcut taken from
		/// the mapped result, and whatever is found, null included, is written to the cache.
		/// </summary>
		public ShortcutObject GetMappedShortcutObject()
		{
			ShortcutObject shortcut = this.mappedShortcutObject;

			if (shortcut == null && this.mappedShortcutObjectId != null)
			{
				shortcut = ServiceManager.ObjectBrowserService.GetObject(this.mappedShortcutObjectId) as ShortcutObject;
				mappedShortcutObject = shortcut;
			}

			if (shortcut == null && this.mappedShortcutObjectResultId != null)
			{
				// A result id that does not resolve to a shortcut result leaves the shortcut null.
				var shortcutResult = this.mappedShortcutObjectResultId.GetShortcutObjectResult();
				if (shortcutResult != null)
				{
					shortcut = shortcutResult.GetResultShortcutObject();
				}
				mappedShortcutObject = shortcut;
			}

			return shortcut;
		}

		/// <summary>
		/// Null when no result id is mapped or when the resolved result does not implement
		/// IShortcutObjectResult.
		/// </summary>
		public IShortcutObjectResult GetMappedShortcutResult()
		{
			IShortcutObjectResult result = null;

			if (this.mappedShortcutObjectResultId != null)
			{
				result = this.mappedShortcutObjectResultId.GetResult() as IShortcutObjectResult;
			}

			return result;
		}

		#endregion

		#region Public Properties

		public string FilePath
		{
			get
			{
				// Empty rather than null when no shortcut resolves.
				string val = string.Empty;
				ShortcutObject shortcut = this.GetMappedShortcutObject();

				if (shortcut != null)
				{
					val = shortcut.FilePath;
				}

				return val;
			}
		}

		#endregion

		#region ParameterBase Overrides

		/// <summary>
		/// Null when the input is bound directly to a shortcut rather than to a result.
		/// </summary>
		public override IResultId MappedResultId
		{
			get { return this.mappedShortcutObjectResultId; }
		}

		public override IList<Type> AcceptedTypes
		{
			get
			{
				return getAcceptedTypes();
			}
		}

		protected override IParameterId CreateParameterId(Guid id, Guid executableId)
		{
			return new ShortcutObjectParameterId(id, executableId);
		}

		/// <summary>
		/// Unlike GetMappedShortcutObject, a result binding returns the result itself, not the
		/// shortcut it holds.
		/// </summary>
		protected override object GetInputObject()
		{
			object objectToReturn = null;
			if (this.mappedShortcutObjectId != null)
			{
				// Uses the cached shortcut when present; otherwise looks the object up and caches
				// it, which caches null if the object is not a ShortcutObject.
				if (this.mappedShortcutObject != null)
				{
					objectToReturn = this.mappedShortcutObject;
				}
				else
				{
					objectToReturn = ServiceManager.ObjectBrowserService.GetObject(this.mappedShortcutObjectId);
					this.mappedShortcutObject = objectToReturn as ShortcutObject;
				}
			}
			else if (this.mappedShortcutObjectResultId != null)
			{
				objectToReturn = this.mappedShortcutObjectResultId.GetResult();
			}
			return objectToReturn;
		}

		/// <summary>
		/// Compares by reference, so passing the current object returns false; accepts null (which
		/// clears), a ShortcutObject, a ShortcutObjectResult (whose Id is stored) or a
		/// ShortcutObjectResultId, and any other type returns false with the binding unchanged.
		/// </summary>
		protected override bool SetInputObject(object value)
		{
			bool objectSet = false;

			// Only do it if it is different.
			if (value != GetInputObject())
			{
				if (value == null)
				{
					this.mappedShortcutObjectId = null;
					this.mappedShortcutObjectResultId = null;
					this.mappedShortcutObject = null;
					objectSet = true;
				}
				else if (value is ShortcutObject)
				{
					this.mappedShortcutObjectId = ((ShortcutObject)value).GetObjectIdentifier();
					this.mappedShortcutObjectResultId = null;
					this.mappedShortcutObject = value as ShortcutObject;
					objectSet = true;
				}
				else if (value is ShortcutObjectResult)
				{
					this.mappedShortcutObjectId = null;
					this.mappedShortcutObjectResultId = ((ShortcutObjectResult)value).Id as ShortcutObjectResultId;
					this.mappedShortcutObject = null;
					objectSet = true;
				}
				else if (value is ShortcutObjectResultId)
				{
					this.mappedShortcutObjectId = null;
					this.mappedShortcutObjectResultId = value as ShortcutObjectResultId;
					this.mappedShortcutObject = null;
					objectSet = true;
				}
			}

			return objectSet;
		}

		protected override int GetParameterSetImageIndex()
		{
			if (parameterSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterSetImageIndex == -1)
					{
						parameterSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.shortcutParameterSet.png");
					}
				}
			}

			return parameterSetImageIndex;
		}

		protected override void PerformCopyInternalInputToLibrary()
		{
			ShortcutObject sourceShortcutObject = GetInputObject() as ShortcutObject;

			if (sourceShortcutObject != null && sourceShortcutObject.Repository != null)
			{
				FolderObject folder = sourceShortcutObject.Repository.GetCodeFolderObject();
				if (folder != null)
				{
					// The source is given the publish name relative to the code folder before it
					// is copied, so the copy carries that name.
					string caption = GetBasePublishName();
					ObjectUtils.SetObjectDisplayCaptionAndName(sourceShortcutObject, caption, folder);
					IObject copyOfShortcutObject = sourceShortcutObject.Copy(folder);

					// The input switches to the copy only when this parameter allows its input to
					// change; otherwise the copy stays in the code folder and the input still
					// points at the source.
					if (SupportsExternalSource && AllowUserInputChange)
					{
						this.InputObject = copyOfShortcutObject;
					}
				}
			}
		}

		protected override int GetParameterNotSetImageIndex()
		{
			if (parameterNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterNotSetImageIndex == -1)
					{
						parameterNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.shortcutParameterNotSet.png");
					}
				}
			}

			return parameterNotSetImageIndex;
		}

		#endregion

		#region Private (static) Methods

		/// <summary>
		/// Every caller gets the same list instance, which holds ShortcutObject and
		/// ShortcutObjectResult.
		/// </summary>
		private static List<Type> getAcceptedTypes()
		{
			if (shortcutObjectAcceptedTypes == null)
			{
				lock (lockObject)
				{
					// The second check inside the lock keeps two threads from building the list
					// twice.
					if (shortcutObjectAcceptedTypes == null)
					{
						shortcutObjectAcceptedTypes = new List<Type>(new Type[] 
						{
							typeof(ShortcutObject),
							typeof(ShortcutObjectResult)
						});
					}
				}
			}

			return shortcutObjectAcceptedTypes;
		}
		#endregion
	}
}
