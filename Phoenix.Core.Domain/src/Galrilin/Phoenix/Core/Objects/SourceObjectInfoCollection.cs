using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// A collection that holds ObjectInfo objects and allows tracking of
	/// modifications to the contents of the collections via a special
	/// event.  See ObjectInfoCollection for more information about
	/// what this does for a collection.
	/// </summary>
	[System.Serializable]
	public class SourceObjectInfoCollection : ObjectInfoCollection
	{
		#region Construction / Destruction
		/// <summary>
		/// Constructs the collection for the given owner
		/// </summary>
		public SourceObjectInfoCollection(IObject owner) : base(owner)
		{
		}

		protected SourceObjectInfoCollection(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion Construction / Destruction

		#region Public Methods

		#region Protected

		/// <summary>
		/// Implemented by descendents to notify the ObjectBrowserService that an object has been added
		/// </summary>
		/// <param name="obj">An object that is being added</param>
		protected override void DoNotifyObjectBrowserOfObjectAdded(ObjectInfo info)
		{
			// Called only when the object resolves and the owner is in the repository.
			ServiceManager.ObjectBrowserService.NotifyOfSourceObjectAdded(info, this.Owner);
		}

		/// <summary>
		/// Implemented by descendents to notify the ObjectBrowserService that an object has been removed
		/// </summary>
		/// <param name="obj">An object that is being removed</param>
		protected override void DoNotifyObjectBrowserOfObjectRemoved(ObjectInfo info)
		{
			// Called only when the browser still resolves the object and the owner is in the
			// repository.
			ServiceManager.ObjectBrowserService.NotifyOfSourceObjectRemoved(info, this.Owner);
		}

		#endregion

		#endregion Public Methods
	}
}
