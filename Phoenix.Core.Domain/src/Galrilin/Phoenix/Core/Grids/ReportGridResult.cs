/*
 * Holds an executable's report grid result by keeping only the object identifier of a
 * ReportGridObject and resolving it through the object browser service on each read. Setting a new
 * result detaches the previous one before storing and attaching the new one. The two display image
 * indices are loaded once per process into static fields behind a shared lock.
 */
using System;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Types;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Summary description for ReportGridResult.
	/// </summary>
	[Serializable]
	public class ReportGridResult : ResultBase, IReportGridResult
	{
		#region Locals

		/// <summary>
		/// Shared by both image getters, so each static index is loaded under the same lock.
		/// </summary>
		[NonSerialized]
		private static object lockObject = new object();
		[NonSerialized]
		private static int resultSetImageIndex = -1;
		[NonSerialized]
		private static int resultNotSetImageIndex = -1;

		/// <summary>
		/// Store the object id of the result report grid object.
		/// </summary>
		private ObjectIdentifier resultReportGridObjectId;

		#endregion

		#region Constructors

		public ReportGridResult(ResourceString name) : base(name)
		{
		}

		public ReportGridResult(ResourceString name, Guid executableId) : base(name, executableId)
		{
		}

		public ReportGridResult(ResourceString name, IExecutable executable) : base(name, executable)
		{
		}

		protected ReportGridResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		/// <summary>
		/// Returns null when no identifier is stored or when the resolved object is not a
		/// ReportGridObject.
		/// </summary>
		public ReportGridObject GetReportGrid()
		{
			ReportGridObject reportGrid = null;
			if (resultReportGridObjectId != null)
			{
				reportGrid = ServiceManager.ObjectBrowserService.GetObject(resultReportGridObjectId) as ReportGridObject;
			}
			return reportGrid;
		}

		protected override IResultId CreateResultId(Guid id, Guid executableId)
		{
			return new ReportGridResultId(id, executableId);
		}

		/// <summary>
		/// Unlike GetReportGrid, returns whatever object the identifier resolves to, with no type
		/// check.
		/// </summary>
		protected override object GetResultObject()
		{
			object resultObject = null;
			if (resultReportGridObjectId != null)
			{
				resultObject = ServiceManager.ObjectBrowserService.GetObject(resultReportGridObjectId);
			}

			return resultObject;
		}

		public override bool SupportsCopyTo
		{
			get { return true; }
		}

		public override void CopyToLibrary()
		{
			IObject library = Executable.Repository.RootObject;

			IObject item = ResultObject as IObject;

			IObject copiedItem = ServiceManager.ObjectBrowserService.CopyObject(item, library);

			CopyAuditInformation(copiedItem);

			throw (new NotImplementedException("Need to parent to table folder"));
		}

		protected override bool SetResultObject(object value)
		{
			bool valueHasChanged = false;
			object currentValue = GetResultObject();
			// Compares references, so passing the object already stored returns false and leaves
			// the attachment untouched.
			if (value != currentValue)
			{
				// The previous object is detached before the identifier is replaced, so at most
				// one object is attached at a time.
				if (resultReportGridObjectId != null)
				{
					DetachResultObject();
				}

				if (value == null)
				{
					resultReportGridObjectId = null;
				}
				else if (value is ReportGridObject)
				{
					resultReportGridObjectId = (value as ReportGridObject).GetObjectIdentifier();
					AttachResultObject(value as ReportGridObject);
				}

				// Any value that differs from the current one counts as a change, including null.
				valueHasChanged = true;
			}
			return valueHasChanged;
		}

		protected override int GetResultSetImageIndex()
		{
			// Double-checked locking: the unlocked test skips the lock once the index is loaded,
			// and the test inside the lock stops two threads from both loading the image.
			if (resultSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultSetImageIndex == -1)
					{
						resultSetImageIndex = ResourceUtils.GetImageFromResource(GetType(),
						                                                         "Galrilin.Phoenix.Core.Images.reportGrid.png");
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
						// Loads the same image as the set state, so the result shows the same icon
						// whether or not an object is stored.
						resultNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(),
						                                                            "Galrilin.Phoenix.Core.Images.reportGrid.png");
					}
				}
			}
			return resultNotSetImageIndex;
		}

	}

}
