using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Identifies an object by Guid and version. The NoVersion value of -1 acts as a wildcard that
	/// matches any version.
	/// </summary>
	[Serializable]
	public class ObjectIdentifier : SerializableObject
	{
		#region		Data Attributes
		private System.Type objectType;
		private Guid objectId = Guid.Empty;
		private int objectVersion = -1;
		#endregion	Data Attributes
		#region		Construction & Finalization
		public ObjectIdentifier(Guid objectId, int objectVersion, Type objectType)
		{
			this.objectId = objectId;
			// The objectVersion argument is ignored here, so every instance starts with NoVersion.
			this.objectVersion = -1;
			this.objectType = objectType;
		}
		protected ObjectIdentifier(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#endregion	Construction & Finalization
		#region Public Properties

		public static int NoVersion 
		{ 
			get { return -1; } 
		}

		/// <summary>
		/// Indicates which object that this one is referencing.  The combination of
		/// ObjectId and ObjectVersion uniquely identifies an object.
		/// </summary>
		public Guid ObjectId 
		{ 
			get { return this.objectId; } 
			set
			{
				if (this.objectId != value)
				{
					this.objectId = value;
				}
			} 
		}

		/// <summary>
		/// Indicates which version of the object that this one is referencing.
		/// The combination of ObjectId and ObjectVersion uniquely identifies an object.
		/// </summary>
		public int ObjectVersion 
		{ 
			get { return this.objectVersion; } 
			set 
			{
			}
		}
		public Type ObjectType
		{
			get { return this.objectType; }
			set 
			{ 
				if (this.objectType != value)
				{
					this.objectType = value;
				}
			}
		}
		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// A method that returns whether or not two objects are equal, e.g. has the
		/// same ObjectId and ObjectVersion.
		/// </summary>
		/// <param name="obj">An object to compare</param>
		/// <returns>True if two objects represent the same object</returns>
		public override bool Equals(object obj)
		{
			bool result = false;

			ObjectIdentifier id = obj as ObjectIdentifier;
			// Version -1 on either side matches any version. For example, (G,-1) equals (G,3) but
			// (G,2) does not equal (G,3). Because of this, equality is not transitive.
			if (id != null)
				result = this.objectId.Equals(id.ObjectId) && ((this.objectVersion.Equals(id.ObjectVersion) || this.objectVersion == ObjectIdentifier.NoVersion || id.ObjectVersion == ObjectIdentifier.NoVersion));

			return result;
		}


		public override int GetHashCode()
		{
			// Hashes only the Guid, so identifiers that are equal under the version wildcard still
			// land in the same bucket.
			return objectId.GetHashCode();
		}

		#endregion Public Methods
	}
}
