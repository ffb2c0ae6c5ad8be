using System;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// A data object used to organize the information to describe a file which needs to be 
	/// saved (exported) by a specified export handler.
	/// </summary>
	public class FileSaveInformation : IComparable<FileSaveInformation>
	{
		#region Private Member Variables.


		/// <summary>
		/// The handler type decides CompareTo's ordering; index is the queue position used between
		/// different handler types.
		/// </summary>
		private IExportHandler exportHandler;
		private string fileName;
		private int index;
		private Guid categoryId;
		private object data;


		#endregion Private Member Variables.


		#region Construction.

		
		/// <summary>
		/// Constructor.
		/// </summary>
		public FileSaveInformation(IExportHandler exportHandler, string fileName, int index, Guid categoryId)
		{
			// Data is not set here and stays null until assigned.
			this.exportHandler = exportHandler;
			this.fileName = fileName;
			this.index = index;
			this.categoryId = categoryId;
		}


		#endregion Construction.


		#region Properties.


		/// <summary>
		/// Gets or sets IExportHandler instance which will be used to save the file  
		/// Used to sort groups of saving file operations.
		/// </summary>
		public IExportHandler ExportHandler
		{
			get { return this.exportHandler; }

			set
			{
				if (value != this.exportHandler)
					this.exportHandler = value;
			}
		}


		/// <summary>
		/// Gets or sets full path to file to save (export).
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
		/// Gets or sets a general repository for additional information necessary to save (export) a file.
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
		

		#endregion Properties.

		#region IComparable<FileSaveInformation> Members
		
		/// <summary>
		/// Orders by queue position for different handler types and by file name for the same handler type.
		/// </summary>
		public int CompareTo(FileSaveInformation other)
		{
			// A null other sorts first; a null handler sorts before any non-null handler.
			int result;

			if (other == null)
				result = 1;
			else if (this.exportHandler != null && other.ExportHandler != null)
			{
				// we don't want to sort same types together but instead the order in which files were queued up
				if (other.ExportHandler.GetType() != this.exportHandler.GetType())
					result = this.index.CompareTo(other.index);
				else
					result = string.Compare(this.fileName, other.fileName, true);
			}
			else if (this.exportHandler == null && other.ExportHandler == null)
				result = 0;
			else
				result = this.exportHandler == null ? -1 : 1;

			return result;
		}
		#endregion
	}
}
