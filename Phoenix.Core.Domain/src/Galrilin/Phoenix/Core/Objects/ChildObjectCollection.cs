/*
 * Keeps a parent object's children as an ordered list backed by a name index (childIndex) that is
 * created by the object browser service, and loads children lazily. DetermineChildCount pads the
 * list with null slots up to the count the index reports, and the indexer fetches a slot from the
 * service the first time it is read. The insert, set, remove and validate hooks check parenting
 * and names, keep the index in step, notify the service and mark the parent modified. When a
 * comparison is supplied, DetermineInsertIndex and performReorderOfChildren keep the children
 * sorted, including after a rename. The flags loadingChildren, reorderingChildren and lazyLoading
 * let the hooks accept null slots and skip notifications or modified marking during these internal
 * passes.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
    [Serializable]
    public class ChildObjectCollection : ObjectCollection
    {
        /// <summary>
        /// True only while DetermineChildCount pads the list with nulls. During that time OnInsert
        /// accepts null and setParentModified does nothing.
        /// </summary>
        private bool loadingChildren;
        /// <summary>
        /// True while performReorderOfChildren shuffles slots, so OnSet accepts the temporary nulls
        /// it writes.
        /// </summary>
        private bool reorderingChildren;

        /// <summary>
        /// Maps child names to positions. It stays null when no object browser service was
        /// available at construction, and Contains, the name indexer and the rename and reorder
        /// paths all call it directly.
        /// </summary>
        private IChildObjectIndex childIndex;

        // Transient fields
        [NonSerialized]
        private IObject parent;

        /// <summary>
        /// Set while a child is being fetched through lazyLoadChild. While it is set,
        /// OnInsertComplete skips index storage and notifications, setParentModified does nothing
        /// and FullSave does nothing.
        /// </summary>
        [NonSerialized]
        internal bool lazyLoading;

        /// <summary>
        /// The object whose Parent is being assigned inside lazyLoadChild. A reentrant read of a
        /// slot during that window gets this object back.
        /// </summary>
        [NonSerialized]
        private IObject lazyLoadedObject;

        /// <summary>
        /// Once true, DetermineChildCount does nothing and lazyLoadChild skips the padding step.
        /// </summary>
        [NonSerialized]
        private bool childCountDetermined;

        /// <summary>
        /// When null, children keep the positions they are given. When set, it decides the sorted
        /// position for renames and reorders.
        /// </summary>
        [NonSerialized]
        private Comparison<IObject> orderComparer;

        // end transient fields

        public ChildObjectCollection(IObject parent, Comparison<IObject> orderComparer)
        {
            this.parent = parent;
            this.orderComparer = orderComparer;

            // The index exists only if the service is available here. Otherwise childIndex stays
            // null for the life of the collection.
            if (ObjectBrowserService != null)
            {
                childIndex = ObjectBrowserService.CreateChildObjectIndex(this.parent);
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the service is unavailable. The constructor
        /// checks for this; most other callers use the result directly.
        /// </summary>
        private IObjectBrowserService ObjectBrowserService
        {
            get
            {
                IObjectBrowserService result = null;

                if (ServiceManager.IsObjectBrowserServiceAvailable)
                {
                    result = ServiceManager.ObjectBrowserService;
                }

                return result;
            }
        }

        /// <summary>
        /// Loads the index, then appends null placeholders until the list has as many slots as the
        /// index reports. For example, with 2 loaded children and an index count of 5, it adds
        /// nulls at slots 2, 3 and 4.
        /// </summary>
        internal void DetermineChildCount()
        {
            if (!childCountDetermined)
            {
                childIndex.LoadChildrenIndex();

                int childCount = childIndex.ChildCount;

                // Set before the Adds so OnInsert accepts null and the parent is not marked
                // modified by the padding.
                loadingChildren = true;
                try
                {
                    // We're going to insert null's for all lazily loaded children.  The IndexOf will fail
                    // in this case, so we have to do this pass without using Add(obj)
                    for (int i = List.Count; i < childCount; i++)
                    {
                        Add(null);
                    }
                }
                finally
                {
                    // Reset in finally so a failing Add does not leave null inserts permitted.
                    loadingChildren = false;
                }

                // Set only after success, so if LoadChildrenIndex or an Add throws, a later call
                // tries the whole pass again.
                childCountDetermined = true;
            }
        }

        /// <summary>
        /// A null slot is treated as not yet loaded and is filled through lazyLoadChild before
        /// returning. An index at or beyond the count returns null instead of throwing.
        /// </summary>
        public override IObject this[int index]
        {
            get
            {
                IObject result = null;
                if (index < List.Count)
                {
                    if (List[index] == null)
                    {
                        lazyLoadChild(index);
                    }

                    result = (IObject)List[index];
                }
                return result;
            }
            set { base[index] = value; }
        }

        /// <summary>
        /// Looks the name up in the index and then reads through the int indexer, so a child found
        /// by name is lazily loaded too. An unknown name gives null.
        /// </summary>
        public IObject this[string name]
        {
            get
            {
                IObject result = null;

                int index = childIndex.GetIndexOfChild(name);
                if (index != -1)
                {
                    result = this[index];
                }

                return result;
            }
        }

        public bool Contains(string objectName)
        {
            return childIndex.GetIndexOfChild(objectName) != -1;
        }

        // Called from Object#set_Name
        public void ObjectNameChanged(IObject obj, string oldName)
        {
            // The index entry is renamed first so name lookups already see the new name before any
            // reordering.
            childIndex.RenameChildEntry(obj, oldName);

            // With a comparer, the renamed object may now sort elsewhere. The target is computed
            // here, so the reorder is called with determineOrder false to avoid computing it a
            // second time.
            if (orderComparer != null)
            {
                int oldIndex = List.IndexOf(obj);
                int newIndex = DetermineInsertIndex(oldIndex, obj);
                performReorderOfChildren(oldIndex, newIndex, false);
            }

            setParentModified();
        }

        /// <summary>
        /// With a comparer, the requested newIndex is replaced by the sorted position, so a caller
        /// cannot place a child out of order.
        /// </summary>
        public override void ReorderChildren(int oldIndex, int newIndex)
        {
            performReorderOfChildren(oldIndex, newIndex, true);

            setParentModified();
        }

        /// <summary>
        /// Reads List directly rather than the indexer, so null placeholders are skipped without
        /// triggering lazy loads.
        /// </summary>
        public List<IObject> GetLoadedChildren()
        {
            List<IObject> loadedObjects = new List<IObject>();

            for (int i = 0; i < List.Count; i++)
            {
                if (List[i] != null)
                {
                    loadedObjects.Add(List[i] as IObject);
                }
            }

            return loadedObjects;
        }

        /// <summary>
        /// Rebinds the index to the current parent, because the parent field is not serialized,
        /// then rebuilds entries over the index's whole range.
        /// </summary>
        public void RebuildIndex()
        {
            ChildIndex.Parent = parent;
            ChildIndex.RebuildIndex(0, ChildIndex.ChildCount);
        }

        /// <summary>
        /// Runs before the item enters the list. It rejects objects that cannot be parented here,
        /// tries renamed candidates on a name clash and throws if none is free, and rejects null
        /// unless DetermineChildCount is padding.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);

            // Check to see if the object being inserted is parentable to this object type.
            if (value != null && !((IObject)value).CanBeParentedTo(parent))
            {
                throw new IncompatibleParentException(ResourceStringHelper.GetObjectsResourceString("object.cannot.be.parented", value.GetType().FullName, parent.GetType().FullName));
            }

            // Check to see if the object being inserted will cause a name conflict
            if (value != null && Contains(((IObject)value).Name))
            {
                // On a clash the incoming object is renamed, not the existing child. Only when
                // every candidate is taken or the rename fails does the insert throw.
                if (!TryRenameToAvoidConflict((IObject)value))
                {
                    throw new DuplicateNameException(ResourceStringHelper.GetObjectsResourceString("duplicate.name.under.parent", ((IObject)value).Name, parent.Name));
                }
            }

            // Null is allowed only as a padding placeholder. Any other null insert throws.
            if (value == null && !loadingChildren)
            {
                throw new ApplicationException(ResourceStringHelper.GetObjectsResourceString("cannot.insert.null"));
            }

            setParentModified();
        }

        /// <summary>
        /// Tries name_1 through name_5 in order and keeps the first one not in the index. For
        /// example, "Item" with "Item_1" and "Item_2" taken becomes "Item_3". Only ObjectBase
        /// instances can be renamed, so other implementations return false, as does the case where
        /// all five are taken. Exceptions are logged and reported as false, so OnInsert then raises
        /// its duplicate-name error.
        /// </summary>
        private bool TryRenameToAvoidConflict (IObject objectToInsert)
        {
            try
            {
                string candidateName = objectToInsert.Name;
                int candidateCount = 1;
                string newName = candidateName + "_" + candidateCount;

                // try up to 5 times to rename to avoid conflict
                while (Contains(newName) && candidateCount < 5)
                {
                    candidateCount++;
                    newName = candidateName + "_" + candidateCount;
                }
                if (!Contains(newName))
                {
                    var objectTest = objectToInsert as ObjectBase;
                    if (objectTest != null)
                    {
                        objectTest.Name = newName;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LoggingServiceProxy.Error("Failed to rename object '" + objectToInsert?.Name + "': " + ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// After the item is in the list, points its Parent at this collection's parent. Unless a
        /// lazy load is in progress, it then stores the item in the index. Dependency links and the
        /// add notification happen only when the parent is already in the repository and no move is
        /// in progress.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            if (value != null)
            {
                IObject obj = (IObject)value;

                if (obj.Parent != parent)
                {
                    obj.Parent = parent;
                }

                if (!lazyLoading)
                {
                    // Are we loading objects, or just inserting one into an already-loaded set?

                    if (parent.InRepository)
                    {
                        // If we are in the repository already, perform any operations that create new dependencies on existing objects.
                        childIndex.StoreObjectInIndex(index, obj);

                        // Skipped while Moving is set, so relocating an object neither re-creates
                        // dependency links nor raises an add notification.
                        if (!Moving)
                        {
                            notifyDependentsOfObjectInRepository(obj);
                            ObjectBrowserService.NotifyOfObjectAdded(obj);
                        }
                    }
                    else
                    {
                        // Otherwise, if the object is simply loaded from disk, don't create dependent links or trigger addtype events, of any other kind
                        childIndex.StoreObjectInIndex(index, obj);
                    }
                }
            }

            base.OnInsertComplete(index, value);

            setParentModified();
        }

        /// <summary>
        /// Checks parenting before a slot is replaced. Null replacements are accepted only during a
        /// reorder shuffle.
        /// </summary>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            base.OnSet(index, oldValue, newValue);

            if (newValue != null && !((IObject)newValue).CanBeParentedTo(parent))
            {
                throw new IncompatibleParentException(ResourceStringHelper.GetObjectsResourceString("object.cannot.be.parented", newValue.GetType().FullName, parent.GetType().FullName));
            }

            if (!reorderingChildren && (newValue == null))
            {
                throw new ApplicationException(ResourceStringHelper.GetObjectsResourceString("cannot.replace.object.with.null"));
            }
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);

            setParentModified();
        }

        /// <summary>
        /// Before removal, and only outside a move, lets the service handle removal of a repository
        /// child. It then runs the removal hooks of the child's own children through
        /// FireRemove(true), so the whole subtree is processed.
        /// </summary>
        protected override void OnRemove(int index, object value)
        {
            base.OnRemove(index, value);

            if (!Moving)
            {
                IObject childDeletingObject = (IObject)value;

                if (parent.InRepository)
                {
                    // Perform validation that removing a given object is allowed.
                    ObjectBrowserService.NotifyOfObjectRemoved(childDeletingObject);
                }

                // Recursively handle OnRemove pre-delete operations.  If the delete is cascades, then we ignore the ones
                // which were not going to be cascaded.
                if (childDeletingObject != null)
                {
                    childDeletingObject.Children.FireRemove(true);
                }
            }
        }


        /// <summary>
        /// Drops the child from the index. A child under a repository parent that is not itself
        /// moving is deleted through the service; otherwise it is only detached from its Parent.
        /// The parent is marked modified in every case.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            IObject child = value as IObject;
            if (child != null)
            {
                childIndex.RemoveObjectFromIndex(child);
                // True only when the parent is in the repository and the child is not moving. This
                // flag chooses between a service delete and a plain detach, and it also gates the
                // final notification.
                bool cascadeDelete = parent.InRepository && !child.Moving;
                if (cascadeDelete)
                {
                    ObjectBrowserService.DeleteObject(child, child.IsDeleting);
                }
                else
                {
                    if (child.Parent != null)
                    {
                        child.Parent = null;
                    }
                }

                // Clears OwnerId only when it names this parent, so ownership by any other object
                // is kept.
                if (child.OwnerId != Guid.Empty && child.OwnerId == parent.Id)
                {
                    child.OwnerId = Guid.Empty;
                }

                if (!Moving && cascadeDelete)
                {
                    ObjectBrowserService.NotifyOfObjectRemoved(child);
                }
            }
            setParentModified();
        }

        /// <summary>
        /// Objects being deleted skip the check. Other objects must either be parentable here or be
        /// owned by this parent (OwnerId equal to the parent's Id).
        /// </summary>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);

            if (value != null)
            {
                IObject obj = (IObject)value;

                // Check to see if the object being inserted or set is parentable to this object type.
                if (!obj.IsDeleting)
                {
                    if (!obj.CanBeParentedTo(parent) && !(obj.OwnerId == parent.Id))
                    {
                        throw new IncompatibleParentException(ResourceStringHelper.GetObjectsResourceString("object.cannot.be.parented", value.GetType().FullName, this.parent.GetType().FullName));
                    }
                }
            }
        }

        /// <summary>
        /// Without a comparer, returns the given index. With one, returns the slot of the first
        /// loaded child that value does not sort after, skipping value itself and null slots;
        /// offset becomes -1 once value's own slot is passed, because lifting it out shifts later
        /// items down. For [A, X, C, D] where X sorts between C and D: A compares positive, X sets
        /// offset -1, C is positive and D is not, so the result is 3 - 1 = 2.
        /// </summary>
        protected override int DetermineInsertIndex(int index, IObject value)
        {
            int insertIndex = -1;
            if (orderComparer != null)
            {
                int offset = 0;
                for (int i = 0; i < List.Count; i++)
                {
                    IObject scanner = List[i] as IObject;
                    if (scanner != null && scanner != value)
                    {
                        int result = orderComparer(value, scanner);

                        // Any comparer result of zero or less counts as "not after"; any positive
                        // result means greater.
                        if (result <= 0)
                        {
                            insertIndex = i + offset;
                            break;
                        }
                    }
                    else if (scanner == value)
                    {
                        // We're reordering the current object, it might already be in the list and we might pick it up as if we're
                        // inserting it into the list again.
                        offset = -1;
                    }
                }
                // No loaded child sorts at or after value, so it goes to the end. List.Count still
                // counts value itself if it is already in the list.
                if (insertIndex == -1)
                {
                    insertIndex = List.Count;
                }
            }
            else
            {
                insertIndex = index;
            }
            return insertIndex;
        }

        /// <summary>
        /// Reads each slot through the indexer so every placeholder is loaded, then recurses into
        /// each child's children, loading the whole subtree.
        /// </summary>
        internal void FullLoad()
        {
            for (int i = 0; i < List.Count; i++)
            {
                IObject child = this[i];
                if (child != null)
                {
                    child.Children.FullLoad();
                }
            }
        }

        public void FullSave()
        {
            FullSave(false);
        }

        /// <summary>
        /// Does nothing while a lazy load is in progress. Reading through the indexer loads any
        /// placeholder first, so unloaded children are fetched and then saved. The index is rebuilt
        /// afterwards only when there is at least one child.
        /// </summary>
        public void FullSave(bool showProgressBar)
        {
            try
            {
                if (!lazyLoading)
                {
                    // Save the actual child objects
                    for (int i = 0; i < List.Count; i++)
                    {
                        if (this[i] != null)
                        {
                            this[i].FullSave(showProgressBar, true);
                        }
                    }
                    if ((List.Count > 0) && (childIndex != null))
                    {
                        childIndex.RebuildIndex(0, childIndex.ChildCount);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal IChildObjectIndex ChildIndex
        {
            get { return childIndex; }
        }

        /// <summary>
        /// Fetches the child at index through the service by dotted full name, sets its Parent,
        /// stores it in the slot and calls DeserializationComplete. lazyLoading is held true
        /// throughout so the hooks this triggers skip notifications and modified marking. The
        /// previous value is restored in finally, which lets nested loads unwind correctly.
        /// </summary>
        private IObject lazyLoadChild(int index)
        {
            IObject result = null;

            if (!childCountDetermined)
            {
                DetermineChildCount();
            }

            // A reentrant call for a slot that is already filled returns it unchanged.
            if (lazyLoading && List[index] != null)
            {
                return (IObject)List[index];
            }

            if (lazyLoading && lazyLoadedObject != null)
            {
                // In this case we're fully loading the object, but we're being requested an intermediate child at a decoration.
                // This can happen when we're deserializing an object and a sub-decoration of it is not yet instantiated.
                return lazyLoadedObject;
            }

            bool oldLazyLoading = lazyLoading;
            lazyLoading = true;
            try
            {
                string childName = childIndex.GetChildNameByIndex(index);
                // For example, a parent named "Model.Folder" and a child named "Table" give
                // "Model.Folder.Table".
                string remainingDecorationName = parent.FullName + "." + childName;
                result = ObjectBrowserService.LoadObject(remainingDecorationName, true);
                if (result != null)
                {
                    // Set only while Parent is assigned, because that assignment can read this
                    // slot again before it is filled.
                    lazyLoadedObject = result;
                    try
                    {
                        result.Parent = parent;
                    }
                    finally
                    {
                        lazyLoadedObject = null;
                    }

                    // The slot is filled after parenting and before DeserializationComplete.
                    // Because lazyLoading is still true, the set hooks do not mark the parent
                    // modified.
                    List[index] = result;

                    result.DeserializationComplete();
                }
            }
            finally
            {
                lazyLoading = oldLazyLoading;
            }

            return result;
        }


        /// <summary>
        /// For each source of the new object, adds an entry for the new object to the source's
        /// DependentObjects unless one with the same Id already exists. It then saves that source
        /// and notifies the service. The Id check keeps repeated inserts from adding duplicate
        /// entries.
        /// </summary>
        private void notifyDependentsOfObjectInRepository(IObject newObject)
        {
            for (int i = 0; i < newObject.SourceObjects.Count; i++)
            {
                IObject source = newObject.SourceObjects[i].Object;
                if (source != null)
                {
                    ObjectInfo existing = null;
                    for (int j = 0; j < source.DependentObjects.Count; j++)
                    {
                        if (source.DependentObjects[j].Id.Equals(newObject.Id))
                        {
                            existing = source.DependentObjects[j];
                            break;
                        }
                    }
                    if (existing == null)
                    {
                        var info = new ObjectInfo(newObject.GetObjectIdentifier(), DateTime.UtcNow);
                        if (info != null)
                        {
                            source.DependentObjects.Add(info);
                            source.Save();
                            ServiceManager.ObjectBrowserService.NotifyOfDependentObjectAdded(info, source);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the item at oldIndex to newIndex by shifting the items between them one step,
        /// nulling each slot before it is refilled. For [A, B, C, D] moved from 1 to 3: B is lifted
        /// out, C goes to 1, D goes to 2, and B lands at 3, giving [A, C, D, B]. Reads use the
        /// lazy-loading indexer, so placeholders in the range are loaded first.
        /// </summary>
        private void performReorderOfChildren(int oldIndex, int newIndex, bool determineOrder)
        {
            if (determineOrder && (orderComparer != null))
            {
                newIndex = DetermineInsertIndex(newIndex, List[oldIndex] as IObject);
            }

            if (oldIndex != newIndex)
            {
                // Maintain the backing index before moving objects into position
                reorderingChildren = true;
                try
                {
                    int walkBackwardIndex, limitIndex;
                    int walkIncrement, walkDirection;
                    if (oldIndex < newIndex)
                    {
                        walkBackwardIndex = oldIndex + 1;
                        // An append position equal to Count, as DetermineInsertIndex returns, is
                        // clamped to the last slot. For example, with 4 items a newIndex of 4
                        // becomes 3.
                        if (newIndex == this.Count)
                        {
                            newIndex = this.Count - 1;    // Adjust for zero based indexing and removed count too.
                        }
                        limitIndex = newIndex + 1;
                        walkIncrement = -1;
                        walkDirection = 1;
                    }
                    else
                    {
                        walkBackwardIndex = oldIndex - 1;
                        limitIndex = newIndex - 1;
                        walkIncrement = 1;
                        walkDirection = -1;
                    }

                    IObject objToFilter = this[oldIndex];
                    this[oldIndex] = null;
                    for (int i = walkBackwardIndex; i != limitIndex; i += walkDirection)
                    {
                        IObject tmpHolder = this[i];
                        this[i] = null;
                        this[i + walkIncrement] = tmpHolder;
                    }
                    this[newIndex] = objToFilter;

                    if (oldIndex < newIndex)
                    {
                        // Only the affected range of the index is rebuilt, and always from the
                        // lower position to the higher one.
                        childIndex.RebuildIndex(oldIndex, newIndex);
                    }
                    else
                    {
                        childIndex.RebuildIndex(newIndex, oldIndex);
                    }
                }
                finally
                {
                    reorderingChildren = false;
                }
                // Notifications go out after the flag is cleared, and only when the position
                // actually changed.
                ObjectBrowserService.NotifyOfObjectReordered(this[newIndex], oldIndex, newIndex);
                this.NotifyOfChildrenReordered(oldIndex, newIndex, this[newIndex]);
            }
        }

        /// <summary>
        /// Does nothing during lazy loading, during padding, or when there is no parent, so loading
        /// from storage never marks the parent as changed.
        /// </summary>
        private void setParentModified()
        {
            if (!lazyLoading && !loadingChildren && (parent != null))
            {
                parent.Modified = true;
            }
        }
    }

    /// <summary>
    /// Carries the old position, the new position and the moved object for a children-reordered
    /// notification.
    /// </summary>
    public class ChildrenReorderedEventArgs : EventArgs
    {
        private int oldIndex;
        private int newIndex;
        private IObject obj;

        public ChildrenReorderedEventArgs(int oldIndex, int newIndex, IObject obj)
        {
            this.oldIndex = oldIndex;
            this.newIndex = newIndex;
            this.obj = obj;
        }

        public int OldIndex
        {
            get { return oldIndex; }
        }

        public int NewIndex
        {
            get { return newIndex; }
        }

        public IObject Obj
        {
            get { return obj; }
        }
    }
}
