/*
 * Describes one executable type. Type, object type name, description, supported mapping contexts
 * and the worksheet flag are fixed at construction. Palette details, the image index and the sort
 * index are loaded lazily: the first read of ImageIndex or a LibraryItem property whose field is
 * unset calls SetInformationFromInstance. That method fetches registration information for Type
 * once and copies it into the fields.
 */
using System;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	public class ExecutableObjectInformation
	{
		private string libraryItemName;
		private ResourceString libraryItemCaption;
		private ResourceString libraryItemDescription;
		/// <summary>
		/// Set after the first lookup, so registration information is fetched at most once per
		/// instance, even if some copied values are still null or -1.
		/// </summary>
		private bool informationSet;
		/// <summary>
		/// -1 means not loaded yet. If the registration also reports -1, every read calls
		/// SetInformationFromInstance again, but informationSet makes that call do nothing.
		/// </summary>
		private int imageIndex = -1;

		public ExecutableObjectInformation(Type type, string objectType, ResourceString description, IMappingContext[] supportedContexts)
		{
			this.Type = type;
			this.ObjectType = objectType;
			this.Description = description;
			this.SupportedContexts = supportedContexts;
		}

		public ExecutableObjectInformation(Type type, string objectType, ResourceString description, IMappingContext[] supportedContexts, bool supportsSpecificWorksheetData)
			: this(type, objectType, description, supportedContexts)
		{
			this.SupportsSpecificWorksheetData = supportsSpecificWorksheetData;
		}

		/// <summary>
		/// Stays int.MaxValue until one of the lazy getters below triggers loading; reading
		/// SortIndex by itself does not load anything.
		/// </summary>
		public int SortIndex { get; set; } = int.MaxValue;

		public Type Type { get; }

		public string ObjectType { get; }

		public ResourceString Description { get; }

		public IMappingContext[] SupportedContexts { get; }

		public bool SupportsSpecificWorksheetData { get; }

		public int ImageIndex
		{
			get 
			{
				if (imageIndex == -1)
					this.SetInformationFromInstance();

				return imageIndex; 
			}
		}

		public string LibraryItemName
		{
			get 
			{
				if (libraryItemName == null) 
					this.SetInformationFromInstance();

				return libraryItemName; 
			}
		}

		public ResourceString LibraryItemCaption
		{
			get 
			{ 
				if (libraryItemCaption == null) 
					this.SetInformationFromInstance();

				return libraryItemCaption; 
			}
		}

		public ResourceString LibraryItemDescription
		{
			get 
			{ 
				if (libraryItemDescription == null) 
					this.SetInformationFromInstance();

				return libraryItemDescription; 
			}
		}


		private void SetInformationFromInstance()
		{
			// With a null Type nothing is loaded, so ImageIndex stays -1 and the library item
			// properties return null.
			if (this.Type != null)
			{
				if (!informationSet)
				{
					ExecutableObjectRegistrationInformation registrationInformation =
						ObjectUtils.GetExecutableRegistrationInformation(this.Type);

					this.SetInformationFromRegistrationInformation(registrationInformation);
					informationSet = true;
				}
			}
		}

		/// <summary>
		/// The fields are private, so an override that does not call this base method leaves the
		/// image index, names, caption, description and sort index unset.
		/// </summary>
		protected virtual void SetInformationFromRegistrationInformation(ExecutableObjectRegistrationInformation registrationInformation)
		{
			imageIndex = registrationInformation.ObjectImageIndex;
			libraryItemName = registrationInformation.PaletteItemName;
			libraryItemCaption = registrationInformation.PaletteItemCaption;
			libraryItemDescription = registrationInformation.PaletteItemDescription;
			SortIndex = registrationInformation.SortIndex;
		}
	}
}
