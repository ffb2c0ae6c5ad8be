using System;

namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Object which allows setting of some particular settings for file open/save dialog windows when desiring to use one of these
	///  typically provided common dialog boxes
	/// </summary>
	public class OpenFileDialogSettings
	{
		/// <summary>
		/// Strings default to empty rather than null.
		/// </summary>
		private string	startingFileName= String.Empty;
		private string title = string.Empty;
		/// <summary>
		/// Multi-select is on by default.
		/// </summary>
		private bool allowMultiSelecttion = true;
		/// <summary>
		/// Starts as an empty array, but the setter accepts null.
		/// </summary>
		private string[] selectedFileNames = new string[]{};

		/// <summary>
		/// Null constructor 
		/// </summary>
		public OpenFileDialogSettings()
		{
		}


		/// <summary>
		/// Get/set starting name of the file which can be displayed as the selected file name
		/// </summary>
		public string StartingFileName
		{
			get	{ return this.startingFileName; }
			set {this.startingFileName = value;}
		}

		/// <summary>
		/// Get/set title of the window. (This is window title when displaying the open file dialog)
		/// </summary>
		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		/// <summary>
		/// Get sor sets whether multi file selection is allowed. In the windows explorer style interface this
		/// is just ability to Ctrl-A and display and select all in the posted collection
		/// </summary>
		public bool AllowMultiSelecttion
		{
			get { return this.allowMultiSelecttion; }
			set { this.allowMultiSelecttion = value; }
		}

 
		/// <summary>
		/// Get/set the list of selected files
		/// </summary>
		public string[] SelectedFileNames
		{
			// Returns the stored array itself, so changes to it change these settings.
			get { return this.selectedFileNames; }
			set { this.selectedFileNames = value; }
		}
	}
}
