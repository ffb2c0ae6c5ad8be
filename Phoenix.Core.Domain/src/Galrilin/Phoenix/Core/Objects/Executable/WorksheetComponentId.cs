using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Represents and IWorksheetId
	/// </summary>
	internal class WorksheetComponentId : SerializableObject, IListItemSupport
	{
		/// <summary>
		/// The id is excluded from rekeying, so a copied component keeps pointing at the same
		/// worksheet.
		/// </summary>
		[DoNotRekey]
		private Guid worksheetId = Guid.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="WorksheetComponentId"/> class.
		/// </summary>
		/// <param name="worksheetId">The worksheet id.</param>
		public WorksheetComponentId(Guid worksheetId)
			: base()
		{
			this.worksheetId = worksheetId;
		}

		/// <summary>
		/// Initializes a new instance of the class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the class being deserialized.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
		protected WorksheetComponentId(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The worksheet's id.
		/// </summary>
		public Guid WorksheetId
		{
			get
			{
				return worksheetId;
			}
		}

		/// <summary>
		/// The worksheet.
		/// </summary>
		public IWorksheet Worksheet
		{
			get
			{
				// Looked up on every access rather than cached, so it returns null once the
				// worksheet is gone from the object browser.
				return ServiceManager.ObjectBrowserService.GetObject<IWorksheet>(worksheetId);
			}
		}


		private ResourceString caption = null;
		/// <summary>
		/// The caption for display purposes.
		/// </summary>
		public ResourceString Caption
		{
			get
			{
				ResourceString resultCaption = caption;

				// An explicitly set caption wins; otherwise the caption is derived from the
				// worksheet's full caption.
				if (ResourceString.IsNullOrEmpty(resultCaption) && Worksheet != null)
				{
					// Strips the data folder prefix, e.g. "Data.Sheet1" becomes "Sheet1" when the
					// data folder caption is "Data".
					string filterString = Worksheet.Repository.GetDataFolderObject().FullDisplayCaption + ".";
					resultCaption = ResourceString.FromLiteral(Worksheet.FullDisplayCaption.Replace(filterString, ""));
				}

				// Never returns null, even when no caption is set and the worksheet cannot be
				// found.
				return resultCaption ?? ResourceString.Empty;
			}
			set
			{
				caption = value;
			}
		}


		/// <summary>
		/// The image index of the object for display in the UI.
		/// </summary>
		public int ImageIndex
		{
			get
			{
				// -1 is returned when the worksheet cannot be resolved.
				int imageIndex = -1;

				if (Worksheet != null)
				{
					imageIndex = Worksheet.ImageIndex;
				}

				return imageIndex;
			}
		}


		/// <summary>
		/// Whether this prerequisite requires user action, as is the case for scenarios or parameters.
		/// </summary>
		public bool RequiresUserAction
		{
			get
			{
				return false;
			}
		}


		private bool isVisible = true;
		/// <summary>
		/// Whether this component is visible like it would be in the object browser.  Certain components like scenarios may not be visible in the
		/// object browser.
		/// </summary>
		public virtual bool Visible
		{
			get
			{
				return isVisible;
			}
			set
			{
				if (value != isVisible)
				{
					isVisible = value;
				}
			}
		}
	}
}
