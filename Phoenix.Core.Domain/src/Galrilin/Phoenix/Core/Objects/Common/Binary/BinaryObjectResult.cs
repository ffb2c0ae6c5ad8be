/*
 * Stores an executable's binary result as the identifier of a BlobObject and looks it up through
 * the object browser service on every read, so the result is whatever object that identifier
 * currently names. Setting the result detaches any previous object before attaching the new blob.
 * The not-set icon is loaded once and shared by every instance, while the set icon comes from the
 * blob itself. Copying to the library clones the blob into its repository's documents folder,
 * under a caption built from the result and executable names.
 */
using System;
using Galrilin.Phoenix.Core.Utils;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Objects.Executable;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Objects.Common.Binary
{
	[Serializable]
	public class BinaryObjectResult : ResultBase	
	{
		#region Private Fields

		/// <summary>
		/// Shared by all instances to guard the one-time load of the static icon index.
		/// </summary>
		[NonSerialized]
		private static object lockObject = new object();

		[NonSerialized]
		private static int resultNotSetImageIndex = -1;

		/// <summary>
		/// Only the identifier is kept, not the blob, so each read goes back to the object browser
		/// service.
		/// </summary>
		ObjectIdentifier resultBlobObjectId;

		#endregion

		#region Constructors

		public BinaryObjectResult(ResourceString name) :
			base(name)
		{
		}

		public BinaryObjectResult(ResourceString name, Guid executableId) :
			base(name, executableId)
		{
		}

		public BinaryObjectResult(ResourceString name, IExecutable executable) :
			base(name, executable)
		{
		}

		#endregion

		#region Constructors - Serialization

		protected BinaryObjectResult
			(SerializationInfo info, StreamingContext context) :
			base(info, context)
			{
			}

		#endregion

		#region BinaryObjectResults

		public BlobObject GetResultBlobObject()
		{
			BlobObject blob = null;
			// With no identifier the blob is null; an object under the identifier that is not a
			// BlobObject also gives null because of the as cast.
			if (this.resultBlobObjectId != null)
			{
				blob = ServiceManager.ObjectBrowserService.GetObject(this.resultBlobObjectId) as BlobObject;
			}

			return blob;
		}

		#endregion

		#region ResultBase Overrides

		protected override IResultId CreateResultId(Guid id, Guid executableId)
		{
			return new BinaryObjectResultId(id, executableId);
		}

		protected override object GetResultObject()
		{
			object objectToReturn = null;
			if (this.resultBlobObjectId != null)
			{
				objectToReturn = ServiceManager.ObjectBrowserService.GetObject(this.resultBlobObjectId);
			}
			return objectToReturn;
		}

		/// <summary>
		/// Returns true when the value differs by reference from the current object; a previous
		/// object is detached first, null clears the identifier, and a BlobObject has its
		/// identifier stored before it is attached.
		/// </summary>
		protected override bool SetResultObject(object value)
		{
			bool objectSet = false;

			// Only do it if it is different.
			if (value != GetResultObject())
			{
				if (this.resultBlobObjectId != null)
				{
					DetachResultObject();
				}

				if (value == null)
				{
					this.resultBlobObjectId = null;
				}
				else if (value is BlobObject)
				{
					this.resultBlobObjectId = ((BlobObject)value).GetObjectIdentifier();
					AttachResultObject((BlobObject)value);
				}

				objectSet = true;
			}

			return objectSet;
		}

		protected override int GetResultSetImageIndex()
		{
			BlobObject blob = GetResultBlobObject();
			// Unlike the not-set icon, this one is not cached: it follows the current blob and is
			// -1 when none resolves.
			return blob != null ? blob.ImageIndex : -1;
		}

		protected override int GetResultNotSetImageIndex()
		{
			// Checked again inside the lock so that two threads racing past the first check load
			// the image only once.
			if (resultNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultNotSetImageIndex == -1)
					{
						resultNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.textResultNotSet.png");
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
				// The old cursor is restored in the finally block, so an exception while copying
				// does not leave the wait cursor showing.
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					IObject parent = resultObject.Repository.GetDocumentsFolder();

					// Clone resultObject.
					IObject clone = resultObject.Copy();
					// The clone is made editable and ownerless so it stands on its own as a
					// library document.
					clone.ReadOnly = false;
					clone.OwnerId = Guid.Empty;

					// The caption combines this result's display text with the executable's
					// caption.
					string caption = ResourceStringHelper.GetObjectsCommonResourceString("result.copied.result.name", new object[] { this.DisplayText, this.Executable.DisplayCaption });
					ObjectUtils.SetObjectDisplayCaptionAndName(clone, caption, parent);

					// Save the information into the repository.
					clone.Parent = parent;
					// Runs after the clone has been parented into the documents folder.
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
				IObject copyToObject = GetResultBlobObject();

				if (copyToObject != null)
				{
					// Names the documents folder of the repository that holds the blob; with no
					// blob the base caption is used.
					string folder = copyToObject.Repository.GetDocumentsFolder().Name;
					return ResourceStringHelper.GetObjectsCommonResourceString("test.result.copy.to.caption", new object[] { folder });
				}
				else
					return base.CopyToCaption;
			}
		}
		#endregion
	}
}
