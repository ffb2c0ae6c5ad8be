using System.Linq;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Utils
{
	public static class AuditUtils
	{
		public static readonly ResourceString EntryDateTimeColumnName = ResourceStringHelper.GetUtilsResourceString("audit.EntryDateTimeColumnName");
		public static readonly ResourceString UserNameColumnName = ResourceStringHelper.GetUtilsResourceString("audit.UserNameColumnName");
		public static readonly ResourceString EventCaptionColumnName = ResourceStringHelper.GetUtilsResourceString("audit.EventCaptionColumnName");
		public static readonly ResourceString DescriptionColumnName = ResourceStringHelper.GetUtilsResourceString("audit.DescriptionColumnName");
		public static readonly ResourceString AnnotationColumnName = ResourceStringHelper.GetUtilsResourceString("audit.AnnotationColumnName");
		public static readonly ResourceString ObjectFullNameColumnName = ResourceStringHelper.GetUtilsResourceString("audit.ObjectFullName.ColumnName");
		public static readonly ResourceString ObjectNameColumnName = ResourceStringHelper.GetUtilsResourceString("audit.ObjectAuditName.ColumnName");

		public static IWorksheet GetAuditsAsWorksheet(IAuditable obj)
		{
			return GetAuditsAsWorksheet(obj, false);
		}

		/// <summary>
		/// Returns null when the data service is unavailable.
		/// </summary>
		public static IWorksheet GetAuditsAsWorksheet(IAuditable obj, bool recursive)
		{
			if (ServiceManager.IsDataServiceAvailable)
			{
				var worksheet = CreateAuditWorksheet();
				AddAuditEntriesToWorksheet(obj, worksheet, recursive);

				// Columns stay writable while rows are added and are locked only afterwards, so
				// the sheet handed back is read-only.
				for(var columnPosition = 0; columnPosition < worksheet.Columns.Count; columnPosition++)
				{
					worksheet.GetColumn(columnPosition).ReadOnly = true;
				}

				return worksheet;
			}
			return null;
		}

		private static void AddAuditEntriesToWorksheet(IAuditable obj, IWorksheet worksheet, bool recursive)
		{
			// Depth-first: an object's own entries come before those of its children.
			foreach (var auditEntry in obj.AuditEntries)
			{
				AddAuditEntryToWorksheet(auditEntry, obj, worksheet);
			}

			if (recursive)
			{
				var iObject = obj as IObject;
				if (iObject != null)
				{
					foreach (IObject child in iObject.Children)
					{
						AddAuditEntriesToWorksheet(child, worksheet, true);
					}
				}
			}
		}

		private static void AddAuditEntryToWorksheet(IAuditEntry auditEntry, IAuditable obj, IWorksheet worksheet)
		{
			var theObject = obj as IObject;
			var fullObjectName = theObject != null ? theObject.FullDisplayCaption : string.Empty;

			// The element order must match the column order added in CreateAuditWorksheetColumns.
			// The full name is empty for objects that are not IObject.
			var row = new[] { fullObjectName, auditEntry.EntryDateTime.ToAdjustedString(), auditEntry.UserName, auditEntry.ObjectName, auditEntry.EventCaption, auditEntry.Description, auditEntry.Annotation };
			worksheet.AddRow(row.Cast<object>().ToArray());
		}

		private static IWorksheet CreateAuditWorksheet()
		{
			IWorksheet worksheet = null;
			if (ServiceManager.IsDataServiceAvailable)
			{
				worksheet = ServiceManager.DataService.CreateWorksheet();
				// Assumes the worksheet from the data service also implements IObject, or this
				// cast throws.
				ObjectUtils.SetObjectDisplayCaptionAndName((IObject)worksheet, "History");
				CreateAuditWorksheetColumns(worksheet);
			}
			return worksheet;
		}

		private static void CreateAuditWorksheetColumns(IWorksheet worksheet)
		{
			// The sheet and its columns are unlocked first so columns can be added. Each GetColumn
			// check keeps a repeated call from adding duplicates.
			worksheet.ReadOnly = false;
			worksheet.CanAddRemoveColumns = true;
			if (worksheet.GetColumn(ObjectFullNameColumnName) == null)
				worksheet.AddColumn(ObjectFullNameColumnName, typeof(string));
			if (worksheet.GetColumn(EntryDateTimeColumnName) == null)
				worksheet.AddColumn(EntryDateTimeColumnName, typeof (string));
			if (worksheet.GetColumn(UserNameColumnName) == null)
				worksheet.AddColumn(UserNameColumnName, typeof (string));
			if (worksheet.GetColumn(ObjectNameColumnName) == null)
				worksheet.AddColumn(ObjectNameColumnName, typeof (string));
			if (worksheet.GetColumn(EventCaptionColumnName) == null)
				worksheet.AddColumn(EventCaptionColumnName, typeof (string));
			if (worksheet.GetColumn(DescriptionColumnName) == null)
				worksheet.AddColumn(DescriptionColumnName, typeof (string));
			if (worksheet.GetColumn(AnnotationColumnName) == null)
				worksheet.AddColumn(AnnotationColumnName, typeof (string));

			foreach (IColumn column in worksheet.Columns)
				column.ReadOnly = false;
		}

		/// <summary>
		/// Moves the audit entries from the source to the target object. Mainly useful for retaining the audit entries from one
		/// object before replacing it with a different object, like for MailMerge parms.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		/// <remarks> useful in (for example) Report Editor, to Persist AuditEntries while user configure the report into Simulated View</remarks>
		public static void ReplaceAuditEntries(IAuditable source, IAuditable target)
		{
			// Move the audit entries from the clone of the simulated to the 'real' one.
			// NOTE: intentionally avoiding any 'replace' methods in the Object model with the assumption that logically, 'adding' the audit entries
			// to a different object should not throw anything off.
			// If we do so in the future, then this should become a 'ReplaceAuditEntries(target)' method on IAuditable.
            System.Collections.Generic.IList<IAuditEntry> auditEntries;
			// Any entries already on target are discarded and replaced by the source's entries.
			// Both objects resume auditing even if a step throws, and in that case nothing is
			// added to target.
			try
			{
				// Because we're transferring unchanged auditEntries, don't send a propert changed; we just consider it an implementation detail.
				source.SuspendAuditing();
				target.SuspendAuditing();
				// Need to ToList() this up-front (yay Linq) because we're about to modify it.
				auditEntries = source.AuditEntries.ToList();
				source.ClearAuditEntries();
				target.ClearAuditEntries();
			}
			finally
			{
				source.ResumeAuditing();
				target.ResumeAuditing();
			}
			foreach (var auditEntry in auditEntries)
			{
				// Entries are added after auditing resumes, so each addition goes through target's
				// normal path.
				target.AddAuditEntry(auditEntry);
			}
		}
	}
}
