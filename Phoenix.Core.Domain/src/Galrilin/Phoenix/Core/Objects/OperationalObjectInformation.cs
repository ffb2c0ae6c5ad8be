/*
 * Describes an operational object kind by its runtime type, type string and localized description.
 * The three-argument constructor leaves worksheet-data support at true, and the four-argument one
 * overrides it. ImageIndex resolves the image index from the type lazily.
 */
using System;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects
{
	public class OperationalObjectInformation
	{
		#region Data Attributes
		private ResourceString description;
		private System.Type type;
		private string objectType;
		private bool supportsSpecificWorksheetData = true;
		/// <summary>
		/// -1 means not yet looked up, and ImageIndex fills it on the first read.
		/// </summary>
		private int imageIndex = -1;
		#endregion Data Attributes

		#region Construction & Finalization
		public OperationalObjectInformation(Type type, string objectType, ResourceString description)
		{
			this.type = type;
			this.objectType = objectType;
			this.description = description;
		}

		public OperationalObjectInformation(Type type, string objectType, ResourceString description, bool supportsSpecificWorksheetData)
			: this(type, objectType, description)
		{
			this.supportsSpecificWorksheetData = supportsSpecificWorksheetData;
		}
		#endregion Construction & Finalization
		#region Public Properties
		public Type Type
		{
			get { return this.type; }
		}
		public string ObjectType
		{
			get { return this.objectType; }
		}
		public ResourceString Description
		{
			get { return this.description; }
		}
		public bool SupportsSpecificWorksheetData
		{
			get { return supportsSpecificWorksheetData; }
		}
		#region ImageIndex Property and it's helpers

		public int ImageIndex
		{
			get 
			{
				// When type is null, or the lookup itself yields -1, the field stays -1 and the
				// lookup is repeated on every read.
				if (this.imageIndex == -1)
				{
					setImageProperties();
				}
				return this.imageIndex;
			}
		}

		private void setImageProperties()
		{
			if (type != null)
			{
				ObjectImageInformation imageInfo = ObjectUtils.GetObjectImageInformation(type);
				imageIndex = imageInfo.ObjectImageIndex;
			}
		}

		#endregion ImageIndex Property and it's helpers
		#endregion Public Properties
	}
}
