/*
 * Specializes the base object info collection so that each added or removed entry is reported to
 * the object browser service as a dependent of the owner given to the constructor.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{

	#region DependentObjectInfo

	[Serializable]
	public class DependentObjectInfoCollection : ObjectInfoCollection
	{
		/// <summary>
		/// Instance constructor
		/// </summary>
		public DependentObjectInfoCollection(IObject owner) : base(owner)
		{
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected DependentObjectInfoCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Base-class hook for an added entry, routed to the browser's dependent-object call
		/// together with Owner.
		/// </summary>
		protected override void DoNotifyObjectBrowserOfObjectAdded(ObjectInfo info)
		{
			ServiceManager.ObjectBrowserService.NotifyOfDependentObjectAdded(info, Owner);
		}

		/// <summary>
		/// Removal counterpart of the add hook, also passing Owner.
		/// </summary>
		protected override void DoNotifyObjectBrowserOfObjectRemoved(ObjectInfo info)
		{
			ServiceManager.ObjectBrowserService.NotifyOfDependentObjectRemoved(info, Owner);
		}

	}

	#endregion
}
