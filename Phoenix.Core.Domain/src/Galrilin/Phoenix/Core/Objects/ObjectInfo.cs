using System;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// An ObjectInfo is an object that holds a reference to an object as well as additional
	/// information about ObjectInfo.  This extra information includes the date the reference was
	/// added to the collection.  ObjectInfo objects are pretty useless by themselves and thus are
	/// usually used in conjunction with an ObjectInfoCollection.  For general information about how
	/// Phoenix handles data see the Phoenix Design Specification.
	/// </summary>
	[Serializable]
	public class ObjectInfo : SerializableObject
	{
		private ObjectIdentifier id;
		private DateTime dateTimeAdded;
		
		/// <summary>
		/// Neither owner nor the cached object is serialized. After deserialization both are null
		/// until reassigned or looked up again.
		/// </summary>
		[NonSerialized] private IObject owner = null;
		[NonSerialized] private IObject sourceObject;

		#region Construction / Destruction
		/// <summary>
		/// Constructors for ObjectInfo objects
		/// </summary>
		/// <param name="id">The id of the source object, used as a key for retrieval of the source object</param>
		/// <param name="dateTimeAdded">The date and time that the source object was added to the collection</param>
		public ObjectInfo(ObjectIdentifier id, DateTime dateTimeAdded)
		{
			this.id = id;
			this.dateTimeAdded = dateTimeAdded;
			this.owner = null;
		}
		protected ObjectInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		#endregion Construction / Destruction

		#region Public Properties

		/// <summary>
		/// The ObjectIdentifier object that is the key for retrieving the source object from the repository
		/// </summary>
		public ObjectIdentifier Id
		{
			get 
			{ 
				return this.id; 
			}

			set 
			{
				// Uses ObjectIdentifier equality, so a new id that differs only in version, where
				// one side is -1, keeps the cache.
				if (!object.Equals(this.id, value))
				{
					this.id = value;
					// clear the source object (everytime id is set, we need to clear this)
					this.sourceObject = null;
				}
			}
		}

		public string DisplayName
		{
			get
			{
				// The Object property can be null if the lookup fails, in which case an empty
				// path is used.
				IObject sourceObj = this.Object;
				string[] args = { ObjectName, sourceObj != null ? sourceObj.ReversePathName : string.Empty };
				return (string) ResourceStringHelper.GetObjectsResourceString("object.id.display.name", args);
			}
		}

		/// <summary>
		/// The date and time the source object was added to a collection
		/// </summary>
		public DateTime DateTimeAdded
		{
			get { return dateTimeAdded; }
			set { dateTimeAdded = value; }
		}

		/// <summary>
		/// The IObject that owns the collection that owns this ObjectInfo
		/// </summary>
		public IObject Owner
		{
			get { return this.owner; }
			set 
			{
				this.owner = value;
			}
		}
		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// The IObject object to which this ObjectInfo corresponds
		/// </summary>
		public IObject Object
		{
			get
			{
				return this.getSourceObject();
			}
		}

		/// <summary>
		/// The name of the source object.  Most flexible, but also slowest
		/// </summary>
		public string ObjectFullName
		{
			get
			{
				string objectFullName = string.Empty;
				IObject sourceObj = this.getSourceObject();
				if (sourceObj != null)
					objectFullName = sourceObj.FullName;

				return objectFullName;
			}
		}
		/// <summary>
		/// The name of the source object.  Most flexible, but also slowest
		/// </summary>
		public string ObjectName
		{
			get
			{
				string objectName = string.Empty;
				IObject sourceObj = this.getSourceObject();
				if (sourceObj != null)
					objectName = sourceObj.Name;

				return objectName;
			}
		}

		/// <summary>
		/// Determines if two objects are equal (have the same id)
		/// </summary>
		/// <param name="obj">The object to compare to</param>
		/// <returns>True if the objects are deemed equal</returns>
		public override bool Equals(object obj)
		{
			// Ensure that it is the right type
			if (obj == null || !(obj is ObjectInfo))
				return false;

			// Compares only Ids, so two infos with different add times are equal. A null Id on the
			// argument throws.
			return (obj as ObjectInfo).Id.Equals(this.Id);
		}

		public override int GetHashCode()
		{
			// The hash comes from the Id alone, which keeps it consistent with Equals and with
			// ObjectIdentifier's Guid-only hash.
			return this.Id.GetHashCode ();
		}
		#endregion Public Methods

		#region Private Methods
		private IObject getSourceObject()
		{
			// A failed lookup returns null and is not cached, so the next access tries the lookup
			// again.
			if (this.sourceObject == null)
				sourceObject = ServiceManager.ObjectBrowserService.GetObject(this.id.ObjectId, this.owner);
			return this.sourceObject;
		}
		#endregion Private Methods
	}
}
