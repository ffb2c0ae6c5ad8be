using System;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// A data object used to organize the information to describe a file which needs to be 
	/// opened (imported) by a specified import handler.
	/// </summary>
	public class FileOpenInformation : IComparable<FileOpenInformation>
	{
		#region Private Member Variables.


		/// <summary>
		/// The handler type decides CompareTo's ordering; index is the queue position used between
		/// different handler types.
		/// </summary>
		private IImportHandler importHandler;
		private string fileName;
		private int index;
		private Guid categoryId;
		private object data;


		#endregion Private Member Variables.


		#region Construction.

		
		/// <summary>
		/// Constructor.
		/// </summary>
		public FileOpenInformation(IImportHandler importHandler, string fileName, int index, Guid categoryId)
		{
			// Data is not set here and stays null until assigned.
			this.importHandler = importHandler;
			this.fileName = fileName;
			this.index = index;
			this.categoryId = categoryId;
		}


		#endregion Construction.


		#region Properties.


		/// <summary>
		/// Gets or sets IImportHandler instance which will be used to open the file (import).  
		/// Used to sort groups of opening file operations.
		/// </summary>
		public IImportHandler ImportHandler
		{
			get { return this.importHandler; }

			set
			{
				if (value != this.importHandler)
					this.importHandler = value;
			}
		}


		/// <summary>
		/// Gets or sets full path to file to open (import).
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }

			set
			{
				if (value != this.fileName)
					this.fileName = value;
			}
		}


		/// <summary>
		/// Gets or sets id of a handler category, used to separate different file types.
		/// </summary>
		public Guid CategoryId
		{
			get { return this.categoryId; }

			set
			{
				if (value != this.categoryId)
					this.categoryId = value;
			}
		}


		/// <summary>
		/// Gets or sets a general repository for additional information necessary to open (import) a file.
		/// </summary>
		public object Data
		{
			get { return this.data; }

			set
			{
				if (value != this.data)
					this.data = value;
			}
		}
		
		
		/// <summary>
		/// Gets whether a file stream must be supplied when calling the ImportHandler's OpenFile method.
		/// </summary>
		public bool RequiresStream
		{
			// True for every handler that is not an ICustomImportHandler, and also when
			// ImportHandler is null.
			get
			{
				// Custom importers only get the stream when they ask for it.
				return !(this.ImportHandler is ICustomImportHandler) ||
					(this.ImportHandler as ICustomImportHandler).RequiresFileStream;
			}
		}


		#endregion Properties.


		#region IComparable<FileOpenInformation> Members

		
		/// <summary>
		/// Orders by queue position for different handler types and by file name for the same handler type.
		/// </summary>
		public int CompareTo(FileOpenInformation other)
		{
			// A null other sorts first; a null handler sorts before any non-null handler.
			int result;

			if (other == null)
				result = 1;
			else if (this.importHandler != null && other.ImportHandler != null)
			{
				// we don't want to sort same types together but instead the order in which files were queued up
				if (other.ImportHandler.GetType() != this.importHandler.GetType())
					result = this.index.CompareTo(other.index);
				else
					result = string.Compare(this.fileName, other.fileName, true);
			}
			else if (this.importHandler == null && other.ImportHandler == null)
				result = 0;
			else
				result = this.importHandler == null ? -1 : 1;

			return result;
		}
		#endregion
	}
}
