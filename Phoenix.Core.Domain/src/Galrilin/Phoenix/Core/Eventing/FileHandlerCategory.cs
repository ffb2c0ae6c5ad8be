using System;
using System.Collections.Generic;

using Galrilin.Phoenix.Core.Types;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// A descriptor of a file handling category, used to describe a set of file extensions 
	/// associated with any number of import and export handlers.
	/// </summary>
	public class FileHandlerCategory
	{
		#region Private Member Variables.


		/// <summary>
		/// Extensions are stored in lower case, without duplicates, in the order added.
		/// </summary>
		private Guid id;
		private ResourceString displayCaption;
		private ResourceString groupNameCaption;
		private List<string> fileExtensions;
		private string defaultExtension;
		private Type importResultObjectType;


		#endregion Private Member Variables.


		#region Construction.


		/// <summary>
		/// Constructor.
		/// </summary>
		public FileHandlerCategory(Guid id)
		{
			this.id = id;
			this.fileExtensions = new List<string>();
		}


		#endregion Construction.


		#region Properties.


		/// <summary>
		/// Gets the unique identifier of this handler category.
		/// </summary>
		public Guid Id
		{
			get { return id; }
		}


		/// <summary>
		/// Gets or sets the file browser display caption of this category.
		/// </summary>
		public ResourceString DisplayCaption
		{
			get 
			{
				// Returns ResourceString.Empty rather than null when no caption has been set.
				var result = ResourceString.Empty;

				if (displayCaption != null)
				{
					result = displayCaption;
				}

				return result; 
			}

			set { displayCaption = value; }
		}


		/// <summary>
		/// Gets or sets the file browser file grouping caption of this category.
		/// </summary>
		public ResourceString GroupNameCaption
		{
			// Falls back to DisplayCaption, then to ResourceString.Empty.
			get
			{
				var result = ResourceString.Empty;

				if (groupNameCaption != null)
				{
					result = groupNameCaption;
				}
				else if (displayCaption != null)
				{
					result = displayCaption;
				}

				return result;
			}

			set
			{
				if (groupNameCaption != value)
				{
					groupNameCaption = value;
				}
			}
		}


		/// <summary>
		/// Gets a collection of file extensions associated with this category.
		/// </summary>
		public string[] FileExtensions
		{
			get 
			{ 
				// Returns a copy; changing the array does not change the category.
				string[] result = new string[fileExtensions.Count];
				fileExtensions.CopyTo(result, 0);
				return result;
			}
		}


		/// <summary>
		/// Gets or sets the ObjectType the result of importing this handler category of file
		/// will be resolved (assigned) to.
		/// </summary>
		public Type ImportResultObjectType
		{
			get { return importResultObjectType; }
			set
			{
				if (value != importResultObjectType)
				{
					importResultObjectType = value;
				}
			}
		}


		/// <summary>
		/// Gets or sets default extension for file saving.
		/// </summary>
		public string DefaultExtension
		{
			// A default that is empty or not among the extensions falls back to the first
			// extension, or to empty when there are none; e.g. default "csv" with extensions
			// {"txt"} gives "txt".
			get
			{
				string result = string.Empty;
				bool failed = false;

				if (defaultExtension == null || defaultExtension == string.Empty)
				{
					failed = true;
				}
				else
				{
					// The comparison is case-sensitive while stored extensions are lower case, so
					// an upper-case default never matches.
					failed = !fileExtensions.Contains(defaultExtension);
				}

				if (failed)
				{
					// if default extension cannot be found, pass back the first extension, if any.
					if (fileExtensions.Count > 0)
					{
						result = fileExtensions[0];
					}
				}
				else
				{
					result = defaultExtension;
				}

				return result;
			}

			set
			{
				if (defaultExtension != value)
				{
					defaultExtension = value;
				}
			}
		}

		#endregion Properties.


		#region Methods.


		public void AddFileExtension(string fileExtension)
		{
			
			// A null fileExtension throws here.
			if (!fileExtensions.Contains(fileExtension.ToLower())) 
			{
				fileExtensions.Add(fileExtension.ToLower());
			}
		}


		public void RemoveFileExtension(string fileExtension)
		{
			if (fileExtensions.Contains(fileExtension.ToLower()))
			{
				fileExtensions.Remove(fileExtension.ToLower());
			}
		}


		#endregion Methods.
	}
}
