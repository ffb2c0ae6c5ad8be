using System;
using System.Collections;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// A collection of ObjectIdentifier objects.  ObjectIdentifier objects are references
	/// to unique objects in the Phoenix Object Browser.  For more information about how
	/// the are used see the documentation for the ObjectInfoCollection class and its
	/// descendents.
	/// </summary>
	[Serializable]
	public class ObjectIdentifierCollection : System.Collections.CollectionBase, IModifiableCollection
	{
		[NonSerialized]
		private bool modified;
		[field: NonSerialized]
		event ModifiedChangedEventHandler modifiedChanged;

		#region Construction / Destruction
		/// <summary>
		/// Constructor for the ObjectIdentifierCollection
		/// </summary>
		public ObjectIdentifierCollection()
		{
		}
		#endregion Construction / Destruction

		#region Public Methods

		/// <summary>
		/// Indicates whether the collection has been changed since it was last
		/// saved
		/// </summary>
		public bool Modified
		{
			get { return this.modified; }
			set { this.setModified(value); }
		}

		/// <summary>
		/// Notifies any listeners that the collection contents has changed
		/// </summary>
		public event ModifiedChangedEventHandler ModifiedChanged
		{
			add { this.modifiedChanged += value; }
			remove { this.modifiedChanged -= value; }
		}

		/// <summary>
		/// An indexer giving access to ObjectIdentifier objects collection
		/// </summary>
		public ObjectIdentifier this[int index]
		{
			get { return (ObjectIdentifier)List[index]; }
			set { List[index] = value; }
		}
		/// <summary>
		/// Adds an ObjectIdentifier to the collection
		/// </summary>
		/// <param name="value">An ObjectIdentifier to add</param>
		/// <returns></returns>
		public int Add(ObjectIdentifier value)
		{
			// Duplicates and nulls are accepted, because OnInsert and OnValidate do no checking.
			return List.Add(value);
		}

		/// <summary>
		/// Determines the index of an item in the collection
		/// </summary>
		/// <param name="value">An ObjectIdentifier item to locate</param>
		/// <returns></returns>
		public int IndexOf(ObjectIdentifier value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Inserts a new ObjectIdentifier object in the collection
		/// </summary>
		/// <param name="index">The index at which to place the object</param>
		/// <param name="value">The object to insert</param>
		public void Insert(int index, ObjectIdentifier value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes an ObjectIdentifier object from the collection
		/// </summary>
		/// <param name="value">Which object to remove</param>
		public void Remove(ObjectIdentifier value)
		{
			// Contains and Remove both use ObjectIdentifier.Equals. With the version wildcard, the
			// item actually removed can be the first one with the same Guid, not the exact
			// instance passed in.
			if (List.Contains(value))
				List.Remove(value);
		}

		/// <summary>
		/// Determines if an object is contained in the collection
		/// </summary>
		/// <param name="value">An object to look for</param>
		/// <returns>True if the object is contained in the collection, false otherwise</returns>
		public Boolean Contains(ObjectIdentifier value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Copies the collection to an array (needed to sort it)
		/// </summary>
		/// <param name="array">An array to copy the objects to</param>
		/// <param name="index">The index at which to start copying the objects to the array</param>
		public void CopyTo(ObjectIdentifier[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Copies the data from this collection to a .NET array
		/// </summary>
		/// <returns>Returns the collection data in a .NET array (native sortable array)</returns>
		public ObjectIdentifier[] ToArray()
		{
			// The array is sized before copying, so an empty collection returns an empty array
			// rather than null.
			ObjectIdentifier[] result = new ObjectIdentifier[List.Count];
			if (Count > 0)
				CopyTo(result, 0);
			return result;
		}
		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Marks the collection 'changed' when it is cleared
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();

			// Raised after the list is emptied, so listeners see the cleared state. The event
			// fires even if the list was already empty.
			this.setModified(true);
		}

		/// <summary>
		/// Prepares to add an object to the collection
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert (index, value);
		}

		/// <summary>
		/// When an item is added to the collection, remember that we've changed
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);

			setModified(true);

		}

		/// <summary>
		/// Prepares to remove an object from the collection
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnRemove(int index, object value)
		{
		}

		/// <summary>
		/// When an item is removed we need to mark the collection as changed
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			this.setModified(true);
		}

		/// <summary>
		/// Prepares to change the value of an existing object
		/// </summary>
		/// <param name="index"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
		}

		/// <summary>
		/// When an object in the collection is changed we need to mark the
		/// collection as changed
		/// </summary>
		/// <param name="index"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete (index, oldValue, newValue);
			this.setModified(true);
		}

		/// <summary>
		/// Validates an object before it is added to the collection
		/// </summary>
		/// <param name="value"></param>
		protected override void OnValidate(object value)
		{
		}

		/// <summary>
		/// Sets the collection modified state to the new value and fires
		/// the ModifiedChanged event
		/// </summary>
		/// <param name="newValue"></param>
		private void setModified(bool newValue)
		{
			// The event fires on every call, even when the value is unchanged, for example when an
			// already modified collection is marked modified again.
			this.modified = newValue;
			if (this.modifiedChanged != null)
				this.modifiedChanged(this, new ModifiedChangedEventArgs(this));
		}

		#endregion Protected Methods


	}
}
