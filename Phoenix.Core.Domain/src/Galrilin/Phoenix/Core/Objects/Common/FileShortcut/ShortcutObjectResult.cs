/*
 * Stores an executable's shortcut result as the identifier of a ShortcutObject and resolves it
 * through the object browser service on every read. Setting a new shortcut detaches any previous
 * result object and then attaches the new one; null simply clears the identifier. Both the set and
 * the not-set icons are loaded once and shared across instances behind one lock. Copying to the
 * library clones the shortcut into its repository's documents folder, under a caption built from
 * the result and executable names.
 */
using System;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut
{
	[Serializable]
	public class ShortcutObjectResult : ResultBase, IShortcutObjectResult
	{
		#region Private Fields

		[NonSerialized]
		private static object lockObject = new object();
		[NonSerialized]
		private static int resultSetImageIndex = -1;
		[NonSerialized]
		private static int resultNotSetImageIndex = -1;

		/// <summary>
		/// Only the identifier is kept; the shortcut itself is fetched again on each read.
		/// </summary>
		ObjectIdentifier resultShortcutObjectId;

		#endregion

		#region Constructors

		public ShortcutObjectResult(ResourceString name) :
			base(name)
		{
		}

		public ShortcutObjectResult(ResourceString name, Guid executableId) :
			base(name, executableId)
		{
		}

		public ShortcutObjectResult(ResourceString name, IExecutable executable) :
			base(name, executable)
		{
		}

		#endregion

		#region Constructors - Serialization

		protected ShortcutObjectResult
			(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
			{
			}

		#endregion

		#region ShortcutObjectResults

		public ShortcutObject GetResultShortcutObject()
		{
			ShortcutObject shortcut = null;
			// Null with no identifier, or when the identifier names something other than a
			// ShortcutObject.
			if (this.resultShortcutObjectId != null)
			{
				shortcut = ServiceManager.ObjectBrowserService.GetObject(this.resultShortcutObjectId) as ShortcutObject;
			}

			return shortcut;
		}

		#endregion

		#region Public Properties

		public string FilePath
		{
			get
			{
				// Empty rather than null when no shortcut resolves.
				string val = string.Empty;
				ShortcutObject shortcut = this.GetResultShortcutObject();

				if (shortcut != null)
				{
					val = shortcut.FilePath;
				}

				return val;
			}
		}

		#endregion

		#region ResultBase Overrides

		protected override IResultId CreateResultId(Guid id, Guid executableId)
		{
			return new ShortcutObjectResultId(id, executableId);
		}

		protected override object GetResultObject()
		{
			object objectToReturn = null;
			if (this.resultShortcutObjectId != null)
			{
				objectToReturn = ServiceManager.ObjectBrowserService.GetObject(this.resultShortcutObjectId);
			}
			return objectToReturn;
		}

		/// <summary>
		/// Returns true when the value differs by reference from the current object, after
		/// detaching any previous one; a ShortcutObject has its identifier stored before it is
		/// attached.
		/// </summary>
		protected override bool SetResultObject(object value)
		{
			bool objectSet = false;

			// Only do it if it is different.
			if (value != GetResultObject())
			{
				if (this.resultShortcutObjectId != null)
				{
					DetachResultObject();
				}

				if (value == null)
				{
					this.resultShortcutObjectId = null;
				}
				else if (value is ShortcutObject)
				{
					this.resultShortcutObjectId = ((ShortcutObject)value).GetObjectIdentifier();
					AttachResultObject((ShortcutObject)value);
				}

				objectSet = true;
			}

			return objectSet;
		}

		protected override int GetResultSetImageIndex()
		{
			if (resultSetImageIndex == -1)
			{
				lock (lockObject)
				{
					// Rechecked inside the lock so that racing threads load the image only once;
					// -1 marks it as not yet loaded.
					if (resultSetImageIndex == -1)
					{
						resultSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.shortcutResultSet.png");
					}
				}
			}

			return resultSetImageIndex;
		}

		protected override int GetResultNotSetImageIndex()
		{
			if (resultNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultNotSetImageIndex == -1)
					{
						resultNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.shortcutResultNotSet.png");
					}
				}
			}

			return resultNotSetImageIndex;
		}

		public override bool SupportsCopyTo
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Saves the result object into the repository.
		/// </summary>
		public override void CopyToLibrary()
		{
			// Validate it is an object currently in the repository
			IObject resultObject = this.ResultObject as IObject;

			if (resultObject != null && resultObject.InRepository)
			{
				// Restored in the finally block so a failed copy does not leave the wait cursor
				// up.
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					IObject parent = resultObject.Repository.GetDocumentsFolder();

					// Clone resultObject.
					IObject clone = resultObject.Copy();
					// Made editable and ownerless so the copy stands as its own library document.
					clone.ReadOnly = false;
					clone.OwnerId = Guid.Empty;

					// The caption joins this result's display text with the executable's caption.
					string caption = ResourceStringHelper.GetObjectsCommonResourceString("result.copied.result.name", new object[] { this.DisplayText, this.Executable.DisplayCaption });
					ObjectUtils.SetObjectDisplayCaptionAndName(clone, caption, parent);

					// Save the information into the repository.
					clone.Parent = parent;
					// Applied after the clone has been placed in the documents folder.
					CopyAuditInformation(clone);
				}
				finally
				{
					Cursor.Current = oldCursor;
				}
			}
		}

		public override ResourceString CopyToCaption
		{
			get
			{
				IObject copyToObject = GetResultShortcutObject();

				if (copyToObject != null)
				{
					// Names the documents folder of the shortcut's repository; without a shortcut
					// the base caption is used.
					string folder = copyToObject.Repository.GetDocumentsFolder().Name;
					return ResourceStringHelper.GetObjectsCommonResourceString("test.result.copy.to.caption", new object[] {folder });
				}
				else
					return base.CopyToCaption;
			}
		}

		#endregion
	}
}
