using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// A collection that holds ObjectInfo objects.  This is an abstract class because
    /// each child needs to implement differently how it notifies the appropriate parties
    /// (such as the ObjectBrowserService) when an object has been added or removed.
    /// </summary>
    [Serializable]
    public abstract class ObjectInfoCollection : CollectionBase, ISerializable, ISerializableObject, IDisposable, IDeserializationCallback
    {
        #region Data Members

        [NonSerialized]
        private IObject owner;

        [field: NonSerialized]
        private event EventHandler objectDisposing;
        [field: NonSerialized]
        private event EventHandler objectDisposed;

        [NonSerialized]
        private bool isDisposed;
        [NonSerialized]
        private bool disposing;
        /// <summary>
        /// Maps each listed info to its add count. The count is at least 1 while the info is in the
        /// list. The dictionary is keyed by Id equality, so any info with the same Id hits the same
        /// entry.
        /// </summary>
        private Dictionary<ObjectInfo, int> references;

        #endregion

        #region Construction / Destruction
        /// <summary>
        /// Constructs the collection for the given owner
        /// </summary>
        public ObjectInfoCollection(IObject owner)
        {
            this.owner = owner;
            this.references = new Dictionary<ObjectInfo, int>();
        }
        protected ObjectInfoCollection(SerializationInfo info, StreamingContext context)
        {
            // The owner is not serialized, so it stays null until it is set again after load. The
            // references dictionary is rebuilt from serialized data and then pruned in
            // OnDeserialization.
            SerializationHelper.DeserializeObject(this, info, context, string.Empty);
        }
        #endregion Construction / Destruction

        #region Public Methods

        #region Protected

        /// <summary>
        /// Implemented by descendents to notify the ObjectBrowserService that an object has been added
        /// </summary>
        /// <param name="obj">An object that is being added</param>
        protected abstract void DoNotifyObjectBrowserOfObjectAdded(ObjectInfo info);

        /// <summary>
        /// Implemented by descendents to notify the ObjectBrowserService that an object has been removed
        /// </summary>
        /// <param name="obj">An object that is being removed</param>
        protected abstract void DoNotifyObjectBrowserOfObjectRemoved(ObjectInfo info);

        #endregion

        #region Index / Standard List methods

        /// <summary>
        /// An indexer to dereference an item
        /// </summary>
        public ObjectInfo this[int index]
        {
            get { return (ObjectInfo)List[index]; }
            // Replacing an item is a remove followed by an insert. If the old item had a count
            // above 1, it stays listed and only its count drops.
            set
            {
                // we need to remove the reference as well
                this.RemoveAt(index);
                this.Insert(index, value);
            }
        }
        /// <summary>
        /// Adds an ObjectInfo to the collection
        /// </summary>
        /// <param name="value">An ObjectInfo to add</param>
        /// <returns>An index where the ObjectInfo was added</returns>
        public int Add(ObjectInfo value)
        {
            // summarily reject bad input
            if (value == null)
                throw new NullReferenceException("Value can not be null");

            int index = -1;
            // Entries whose object cannot be resolved, or whose object is a descendant of the
            // owner, are silently skipped and return -1. Each access to Object may do a lookup.
            if (value.Object != null
                && !value.Object.IsDescendentOf(this.Owner))
            {
                if (this.references.ContainsKey(value))
                {
                    // A repeat add only bumps the count. No events fire and nothing is saved.
                    // Adding twice and then removing once leaves the item listed.
                    this.references[value] += 1;
                    index = this.IndexOf(value);
                }
                else
                {
                    index = this.List.Add(value);
                    this.references.Add(value, 1);
                    this.doAfterAdd(value);
                }
            }

            return index;
        }
        /// <summary>
        /// Determines the index of an item in the collection
        /// </summary>
        /// <param name="value">An ObjectInfo item to locate</param>
        /// <returns></returns>
        public int IndexOf(ObjectInfo value)
        {
            return List.IndexOf(value);
        }

        public int IndexOf(ObjectIdentifier id)
        {
            // Create a new ObjectInfo for comparison (we are hijacking
            // ObjectInfo.Equals that is comparing ObjectIds
            ObjectInfo tempInfo = new ObjectInfo(id, DateTime.UtcNow);
            return List.IndexOf(tempInfo);
        }

        /// <summary>
        /// Inserts an item in the collection at a given location
        /// </summary>
        /// <param name="index">An index at which to insert the ObjectInfo</param>
        /// <param name="value">An ObjectInfo object to insert</param>
        public void Insert(int index, ObjectInfo value)
        {
            // we don't allow there to be multiple ObjectInfo in the collection
            // with the same ObjectID, so handle this by incrementing the reference
            // count for the given object
            if (references.ContainsKey(value))
            {
                references[value] += 1;
                return;
            }

            this.List.Insert(index, value);
            this.references.Add(value, 1);
            this.doAfterAdd(value);
        }


        /// <summary>
        /// Removes an ObjectInfo at the given index
        /// </summary>
        /// <param name="index">The index of the ObjectInfo to be removed</param>
        public new void RemoveAt(int index)
        {
            // Dropping one reference by index removes the item only when its count reaches 0.
            // Otherwise it stays at the same index.
            this.Remove(this[index]);
        }

        public void Remove(ObjectInfo value)
        {
            // we allow multiple references to an object from the same folder
            // so check to see if an object is referenced multiple times in the
            // folder
            if (references.ContainsKey(value))
            {
                // An info that is in the list but missing from the dictionary is never removed
                // here.
                references[value] -= 1;
                if (references[value] == 0) // there are no more references
                {
                    // List.Remove triggers OnRemoveComplete before the dictionary entry is
                    // dropped, so handlers still see the reference count as 0.
                    List.Remove(value);
                    references.Remove(value);
                }
            }
        }
        /// <summary>
        /// Removes an ObjectInfo from the collection
        /// </summary>
        /// <param name="value">An ObjectInfo to remove</param>
        public void Remove(ObjectIdentifier id)
        {
            for (int i = 0; i < List.Count; i++)
            {
                ObjectInfo refInfo = (ObjectInfo)List[i];
                // Matches on the Guid only, ignoring version, and drops a single reference from
                // the first match.
                if (refInfo.Id.ObjectId == id.ObjectId)
                {
                    this.Remove(refInfo);
                    break;
                }
            }
        }
        /// <summary>
        /// Removes an ObjectInfo from the collection
        /// </summary>
        /// <param name="value">An ObjectInfo to remove</param>
        public void Remove(IObject obj)
        {
            if (obj != null)
            {
                this.Remove(obj.GetObjectIdentifier());
            }
        }
        /// <summary>
        /// Determines if an object is contained in the collection
        /// </summary>
        /// <param name="value">An object to look for</param>
        /// <returns>True if the object is contained in the collection, false otherwise</returns>
        public bool Contains(ObjectInfo value)
        {
            return List.Contains(value);
        }

        public Boolean Contains(ObjectIdentifier id)
        {
            // Create a new ObjectInfo for comparison (we are hijacking
            // ObjectInfo.Equals that is comparing ObjectIds
            ObjectInfo tempInfo = new ObjectInfo(id, DateTime.UtcNow);
            return List.Contains(tempInfo);
        }

        #endregion

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// This reassigns the owner for each object info object in the collection
        /// </summary>
        public void ResetAllItemOwners(IObject owner)
        {
            // Also updates each item's owner, which affects where its lazy lookup searches.
            this.owner = owner;
            for (int i = 0; i < List.Count; i++)
            {
                ((ObjectInfo)List[i]).Owner = owner;
            }
        }
        /// <summary>
        /// The IObject that owns this collection
        /// </summary>
        public IObject Owner
        {
            get { return this.owner; }
            set
            {
                this.owner = value;
                this.ResetAllItemOwners(value);
            }
        }
        #endregion Public Properties

        #region Protected Methods

        #region Collection Overriden Events
        /// <summary>
        /// A notification that we're about to clear the collection
        /// </summary>
        protected override void OnClear()
        {
            // Clear bypasses Remove, so every count is discarded at once. Per-item removal events,
            // browser notification and saving do not happen.
            base.OnClear();

            this.references.Clear();

            // notify any interested parties that we're doing something funky here, too
            if (this.objectInfoCleared != null)
            {
                this.objectInfoCleared(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This is here if we ever decide that any validation needs to go
        /// on when what's about to be inserted.  The ObjectBrowserService
        /// figures out the folder and looks it up
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnInsert(int index, object value)
        {
        }

        /// <summary>
        /// A notification to ourselves that an item is removed
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnRemove(int index, object value)
        {
        }

        /// <summary>
        /// A notification to ourselves that an item is removed
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            if (value != null)
            {
                ObjectInfo info = (ObjectInfo)value;
                // bit of a hack here because at this point the Object has already
                // been removed from the tree.  So we pass it to the doAfterRemoveMethod
                IObject obj = ServiceManager.ObjectBrowserService.GetObject(info.Id);
                this.doAfterRemove(obj, info);
            }
        }

        /// <summary>
        /// This is here if we ever decide that any validation needs to go
        /// on when what's about to be inserted.  The ObjectBrowserService
        /// figures out the folder and looks it up
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Notification to ourself of a legitimate insert - so do what
        /// we want
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnValidate(object value)
        {
        }
        #endregion Collection overriden methods

        #endregion Protected Methods

        #region Events

        [field: NonSerialized]
        private event ObjectInfoAddedEventHandler objectInfoAdded;
        [field: NonSerialized]
        private event ObjectInfoRemovedEventHandler objectInfoRemoved;
        [field: NonSerialized]
        private event ObjectInfoClearedEventHandler objectInfoCleared;

        /// <summary>
        /// This is called if something is added to the collection
        /// </summary>
        public event ObjectInfoAddedEventHandler ObjectInfoAdded { add { this.objectInfoAdded += value; } remove { this.objectInfoAdded -= value; } }
        /// <summary>
        /// This is called after something is removed from the collection
        /// </summary>
        public event ObjectInfoRemovedEventHandler ObjectInfoRemoved { add { this.objectInfoRemoved += value; } remove { this.objectInfoRemoved -= value; } }
        /// <summary>
        /// This is called when the collection is cleared
        /// </summary>
        public event ObjectInfoClearedEventHandler ObjectInfoCleared { add { this.objectInfoCleared += value; } remove { this.objectInfoCleared -= value; } }

        #endregion Events

        #region ISerializableObject Members
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            SerializationHelper.GetObjectData(this, info, context);
        }
        public bool CanIncludeInSerializationStream(FieldInfo fieldInfo, System.Runtime.Serialization.StreamingContext context)
        {
            bool result = true;

            return result;
        }
        #endregion ISerializableObject Members

        #region Private Methods

        private void doAfterRemove(IObject obj, ObjectInfo info)
        {
            // A null owner throws here and again at Save. A collection restored from serialization
            // needs its Owner set again before it is edited.
            if (obj != null && owner.InRepository)
            {
                this.DoNotifyObjectBrowserOfObjectRemoved(info);
            }

            if (this.objectInfoRemoved != null)
            {
                this.objectInfoRemoved(this, new ObjectInfoEventArgs(info, this.owner));
            }

            // Saves on every effective removal, whether or not the object was found.
            owner.Save();
        }

        private void doAfterAdd(ObjectInfo info)
        {
            if (info.Owner != this.owner)
                info.Owner = this.owner;

            // ObjectInfoAdded fires only when the object resolves and the owner is in the
            // repository. The owner is still saved in every case.
            if (ServiceManager.ObjectBrowserService.GetObject(info.Id) != null
                && this.owner.InRepository)
            {
                if (this.objectInfoAdded != null)
                    this.objectInfoAdded(this, new ObjectInfoEventArgs(info, this.owner));
                this.DoNotifyObjectBrowserOfObjectAdded(info);
            }

            owner.Save();
        }

        #endregion Private Methods
        #region IDisposable
        #region Interface Implementation

        public event EventHandler ObjectDisposing
        {
            add { this.objectDisposing += value; }
            remove { this.objectDisposing -= value; }
        }

        public event EventHandler ObjectDisposed
        {
            add { this.objectDisposed += value; }
            remove { this.objectDisposed -= value; }
        }

        public void Dispose()
        {
            // Disposal runs once. Later calls do nothing.
            if (!this.IsDisposed)
            {
                this.disposing = true;
                if (this.objectDisposing != null)
                {
                    this.objectDisposing(this, EventArgs.Empty);
                }

                // The finally block ensures the collection counts as disposed even if the override
                // throws, so a retry will not run Dispose(true) again.
                try
                {
                    this.Dispose(true);
                }
                finally
                {
                    this.disposing = false;
                    this.isDisposed = true;
                }

                if (this.objectDisposed != null)
                {
                    this.objectDisposed(this, EventArgs.Empty);
                }

                // Set events to null to help with
                // garbage collection
                this.objectDisposed = null;
                this.objectDisposing = null;
                GC.SuppressFinalize(this);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Used by children to do disposing/cleanup
        }

        public bool IsDisposed
        {
            get
            {
                return this.isDisposed;
            }
        }

        public bool Disposing
        {
            get
            {
                return this.disposing;
            }
        }

        #endregion
        #endregion
        #region IDeserializationCallback Members

        public void OnDeserialization(object sender)
        {
            // Drops dictionary entries for infos that are no longer listed, so counts cannot
            // revive items that are gone.
            this.CleanStaleReferences();
        }

        public void CleanStaleReferences()
        {
            List<ObjectInfo> itemsToRemove = new List<ObjectInfo>();

            // Removals are collected first, because removing from the dictionary while enumerating
            // its keys would throw.
            foreach (ObjectInfo refInfo in this.references.Keys)
            {
                if (!Contains(refInfo))
                {
                    itemsToRemove.Add(refInfo);
                }
            }

            foreach (ObjectInfo item in itemsToRemove)
            {
                this.references.Remove(item);
            }
        }

        #endregion
    }
}
