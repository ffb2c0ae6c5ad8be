/*
 * A result slot that refers to a TextObject by its identifier and looks the object up through the
 * object browser service on each read. Setting a new object detaches the old one and attaches the
 * new one. The result can be copied into its repository's documents folder, and the icons for the
 * set and unset states are loaded lazily once and shared by all instances.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Text
{
	[Serializable]
	public class TextObjectResult : ResultBase, ITextObjectResult
	{
		#region Fields

		[NonSerialized]
		private static object lockObject = new object();
		/// <summary>
		/// Only this identifier is kept; the text object itself is looked up again on every read.
		/// </summary>
		private ObjectIdentifier resultTextObjectId;

		[NonSerialized]
		private static int resultSetImageIndex = -1;

		[NonSerialized]
		private static int resultNotSetImageIndex = -1;

		#endregion

		#region Constructors
		
		public TextObjectResult(ResourceString name) : base(name)
		{
		}

		public TextObjectResult(ResourceString name, Guid executableId) : base(name, executableId)
		{
		}

		public TextObjectResult(ResourceString name, IExecutable executable) : base(name, executable)
		{
		}

		protected TextObjectResult(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		
		#endregion
	
		#region Methods

		public TextObject GetResultTextObject()
		{
			TextObject textObject = null;
			if (resultTextObjectId != null)
			{
				textObject = ServiceManager.ObjectBrowserService.GetObject(resultTextObjectId) as TextObject;
			}
			return textObject;
		}

		protected override IResultId CreateResultId(Guid id, Guid executableId)
		{
			return new TextObjectResultId(id, executableId);
		}

		protected override object GetResultObject()
		{
			object resultObject = null;
			if (resultTextObjectId != null)
			{
				resultObject = ServiceManager.ObjectBrowserService.GetObject(resultTextObjectId);
			}
			return resultObject;
		}

		/// <summary>
		/// Returns true whenever the value differs by reference from the current object. The old
		/// object is detached before the new identifier is stored and attached, and null clears the
		/// identifier.
		/// </summary>
		protected override bool SetResultObject(object value)
		{
			bool result = false;
			if (value != GetResultObject())
			{
				if (resultTextObjectId != null) DetachResultObject();
				if (value == null)
				{
					resultTextObjectId = null;
				}
				else if (value is TextObject)
				{
					resultTextObjectId = (value as TextObject).GetObjectIdentifier();
					AttachResultObject(value as TextObject);
				}
				result = true;
			}
			return result;
		}

		protected override Int32 GetResultSetImageIndex()
		{
			// Double-checked lazy load where -1 means not yet loaded; the field is static, so the
			// first caller's load serves all instances.
			if (resultSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultSetImageIndex == -1)
					{
						resultSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.textResultSet.png");
					}
				}
			}
			return resultSetImageIndex;
		}

		protected override Int32 GetResultNotSetImageIndex()
		{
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


		#endregion

		public override bool SupportsCopyTo
		{
			get { return true; }
		}

		/// <summary>
		/// Acts only when the result object exists and is in a repository. A wait cursor is shown
		/// and restored in finally even if copying throws. The copy is made writable, its owner is
		/// cleared, and it is named from the result's display text and the executable's caption. It
		/// is then placed in the documents folder and given the audit information.
		/// </summary>
		public override void CopyToLibrary()
		{
			var currentObject = ResultObject as IObject;
			if (currentObject != null && currentObject.InRepository)
			{
				var currentCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					var folder = currentObject.Repository.GetDocumentsFolder();

					IObject copyObject = currentObject.Copy();
					copyObject.ReadOnly = false;
					copyObject.OwnerId = Guid.Empty;
					var displayCaption = (string)ResourceStringHelper.GetObjectsCommonResourceString("result.copied.result.name", DisplayText, Executable.DisplayCaption);
					ObjectUtils.SetObjectDisplayCaptionAndName(copyObject, displayCaption, folder);
					copyObject.Parent = folder;
					CopyAuditInformation(copyObject);
				}
				finally
				{
					Cursor.Current = currentCursor;
				}

			}
			
		}

		/// <summary>
		/// Names the documents folder of the resolved text object's repository, and falls back to
		/// the base caption when no text object is set.
		/// </summary>
		public override ResourceString CopyToCaption
		{
			get
			{
				var resultObject = GetResultTextObject();
				if (resultObject != null)
				{
					var resultObjectFolderName = resultObject.Repository.GetDocumentsFolder().Name;
					return ResourceStringHelper.GetObjectsCommonResourceString("test.result.copy.to.caption", resultObjectFolderName);
				}
				return base.CopyToCaption;
			}
		}
	}
}
