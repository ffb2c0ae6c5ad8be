using System;
using System.Collections.Generic;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// A data object used for the before-export phase of handling exports by IExportHandler instances.
	/// </summary>
	public class AdvancedExportResult
	{
		#region Private Member Variables.


		private Dictionary<string, object> fileData;
		private bool cancelExport;

		#endregion Private Member Variables.
		#region Properties

		/// <summary>
		/// Holds the object being exported; this class never reads it.
		/// </summary>
		private object objectToExport;
		public object ObjectToExport
		{
			get { return this.objectToExport; }
			set { this.objectToExport = value; }
		}
		#endregion

		#region Construction.


		public AdvancedExportResult()
		{
			// File names are compared ignoring case, as in AdvancedImportResult.
			this.fileData = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
		}


		#endregion Construction.

		#region Methods.


		/// <summary>
		/// Stores information about a single file for use during a transfer (export), which may be carried
		/// out synchronously or asynchronously.
		/// </summary>
		public void IncludeFileData(string fileName, object data)
		{
			// The same file name again replaces its earlier data.
			if (!fileData.ContainsKey(fileName))
			{
				fileData.Add(fileName, data);
			}
			else
			{
				fileData[fileName] = data;
			}
		}


		/// <summary>
		/// Retrieves information about a single file for use during a transfer (export), which may
		/// be carried out synchronously or asynchronously.
		/// </summary>
		public object GetFileData(string fileName)
		{
			object result = null;

			// Returns null for an unknown file name, the same as for data stored as null.
			if (fileData.ContainsKey(fileName))
			{
				result = fileData[fileName];
			}

			return result;
		}


		#region Properties.


		/// <summary>
		/// Gets or sets flag to cancel the entire export operation.
		/// </summary>
		public bool CancelExport
		{
			get { return cancelExport; }

			set
			{
				if (value != cancelExport)
				{
					cancelExport = value;
				}
			}
		}


		#endregion Properties.
		#endregion Methods.
	}
}
