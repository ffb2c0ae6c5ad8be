using System;
using System.Collections.Generic;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// A data object used for the before-import phase of handling imports by IImportHandler instances.
	/// </summary>
	public class AdvancedImportResult
	{
		#region Private Member Variables.


		/// <summary>
		/// Key holding the shared data when UseFirstDataForAllFiles is on; it must not match a real
		/// file name.
		/// </summary>
		private const string sharedKey = "2589E90B-D7E4-4CF9-813C-CE45F2A61EC0";  // any unique key for a dictionary will do
		private Dictionary<string, object> fileData;
		private bool cancelImport;
		private bool useFirstDataForAllFiles;
		private bool selectObjectAfterImport;
		private List<string> filesToIgnore;


		#endregion Private Member Variables.


		#region Construction.


		public AdvancedImportResult()
		{
			// File names are compared ignoring case, so "A.txt" and "a.TXT" share one entry.
			this.fileData = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
		}


		#endregion Construction.

		#region Methods.


		/// <summary>
		/// Stores information about a set of files for use during a transfer, which may be carried out
		/// synchronously or asynchronously.
		/// </summary>
		public void IncludeFileData(string fileName, object data)
		{
			// The same file name again replaces its earlier data.
			if (!useFirstDataForAllFiles)
			{
				if (!fileData.ContainsKey(fileName))
				{
					fileData.Add(fileName, data);
				}
				else
				{
					fileData[fileName] = data;
				}
			}
			else
			{
				// overwrite whatever data is in there (see the setter on UseFirstDataForAllFiles)
				if (fileData.ContainsKey(sharedKey))
					fileData.Remove(sharedKey);
				// In shared mode the file name is ignored and only the latest data is kept.
				fileData.Add(sharedKey, data);
			}
		}


		/// <summary>
		/// Retrieves information about a single file for use during a transfer (import), which may
		/// be carried out synchronously or asynchronously.
		/// </summary>
		public object GetFileData(string fileName)
		{
			object result = null;


			// In shared mode every file name returns the same data; a missing name returns null.
			if (!useFirstDataForAllFiles)
			{
				if (fileData.ContainsKey(fileName))
				{
					result = fileData[fileName];
				}
			}
			else
			{
				// we're sharing data for ALL files
				if (fileData.ContainsKey(sharedKey))
					result = fileData[sharedKey];
			}

			return result;
		}


		#region Properties.


		/// <summary>
		/// If true, any generic information data supplied as part of the import operation is
		/// shared across all files being imported in the same operation, in which case
		/// any duplicate keys supplied in the dictionary will overwrite existing uses for that key.
		/// Defaults to false.
		/// </summary>
		public bool UseFirstDataForAllFiles
		{
			get { return useFirstDataForAllFiles; }
			set
			{
				if (value != useFirstDataForAllFiles)
				{
					useFirstDataForAllFiles = value;

					// if there are already entries in the dictionary, clear everything out
					// and stuff just the first data object in there:
					if (useFirstDataForAllFiles)
					{
						// Keeps the first value found; dictionary order is not guaranteed, so this
						// need not be the first added.
						object firstObject = null;
						foreach (string oneKey in fileData.Keys)
						{
							firstObject = fileData[oneKey];
							break;
						}
						// All per-file entries are lost, and a null first value leaves the
						// dictionary empty.
						fileData.Clear();
						if (firstObject != null)
						{
							fileData.Add(sharedKey, firstObject);
						}
					}
					else
					{
						// if there WAS only one object we were sharing, clear it out
						if (fileData.ContainsKey(sharedKey))
							fileData.Remove(sharedKey);
					}
				}
			}
		}


		/// <summary>
		/// Gets or sets flag to cancel the entire import operation.
		/// </summary>
		public bool CancelImport
		{
			get { return cancelImport; }

			set
			{
				if (value != cancelImport)
				{
					cancelImport = value;
				}
			}
		}


		/// <summary>
		/// Gets or sets flag to select the file object(s) after they've been imported, if possible.
		/// </summary>
		public bool SelectObjectAfterImport
		{
			get { return selectObjectAfterImport; }

			set
			{
				if (value != selectObjectAfterImport)
				{
					selectObjectAfterImport = value;
				}
			}
		}


		/// <summary>
		/// Gets or sets a collection of list of files to be ignored for further processing
		/// </summary>

		public List<string> FilesToIgnore
		{
			get
			{
				// Created on first read, so the getter never returns null, though the setter may
				// store null.
				if (this.filesToIgnore == null)
				{
					this.filesToIgnore = new List<string>();
				}
				return this.filesToIgnore;
			}
			set
			{
				this.filesToIgnore = value;
			}
		}
		#endregion Properties.
		#endregion Methods.
	}
}
