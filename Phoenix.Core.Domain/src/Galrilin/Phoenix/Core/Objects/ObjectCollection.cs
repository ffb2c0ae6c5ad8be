/*
 * Holds an ordered list of IObject children that refuses a second copy of the same non-null
 * object. CollectionBase sends List calls through the OnInsert, OnSet and OnRemove hooks here, so
 * every add, replacement and removal passes the duplicate checks and raises the events. Removal
 * notices go down the tree: FireRemove on a child's Children collection recurses into each
 * descendant. The Moving flag, set on a whole subtree, stops IsDeleting marking and object browser
 * notices while objects are relocated.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
    [Serializable]
    public class ObjectCollection : System.Collections.CollectionBase
    {
        #region		Data Attributes
        #endregion	Data Attributes

        #region		Event declarations
        /// <summary>
        /// The event fields are left out of serialization, so subscribers are never written with
        /// the collection.
        /// </summary>
        [field: NonSerialized]
        public event ObjectAddedEventHandler ObjectAdded;
        [field: NonSerialized]
        public event ObjectRemovedEventHandler ObjectRemoved;
        [field: NonSerialized]
        public event ChildrenReorderedEventHandler ChildrenReordered;
        #endregion	Event declarations
        #region		Construction & Finalization
        public ObjectCollection()
        {
        }
        #endregion	Construction & Finalization
        #region		Public Methods
        public virtual IObject this[int index]
        {
            get { return ((IObject)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// An object already present gives back its current index and raises no events. Otherwise
        /// the result is the count before insertion, e.g. 3 for a list of three, which matches the
        /// real position only while DetermineInsertIndex returns its input. Nulls skip the
        /// duplicate check, so several can be appended.
        /// </summary>
        public int Add(IObject value)
        {
            int retValue;
            if (value != null && List.Contains(value))
                retValue = List.IndexOf(value);
            else
            {
                retValue = List.Count;
                Insert(retValue, value);
            }

            return retValue;
        }

        public int IndexOf(IObject value)
        {
            return (List.IndexOf(value));
        }

        /// <summary>
        /// A subclass can move the position through DetermineInsertIndex before OnInsert runs its
        /// duplicate check.
        /// </summary>
        public void Insert(int index, IObject value)
        {
            index = DetermineInsertIndex(index, value);

            List.Insert(index, value);
        }

        public void Remove(IObject value)
        {
            List.Remove(value);
        }

        public virtual bool Contains(IObject value)
        {
            return (List.Contains(value));
        }

        public virtual void ReorderChildren(int oldIndex, int newIndex)
        {
            IObject obj = (IObject)List[oldIndex];
            // The removal goes through InnerList and raises ObjectRemoved for this object only, and
            // List.Insert calls OnInsert. That means ObjectRemoved and ObjectAdded fire before
            // ChildrenReordered, and the object browser is not notified of the removal.
            InnerList.RemoveAt(oldIndex);
            if (this.ObjectRemoved != null && obj != null)
                this.ObjectRemoved(this, new ObjectEventArgs(obj));
            // This calls List.Insert directly, so DetermineInsertIndex is not consulted. newIndex
            // counts positions after the removal: [A,B,C] with (0,2) gives [B,C,A].
            List.Insert(newIndex, obj);
            this.NotifyOfChildrenReordered(oldIndex, newIndex, obj);
        }


        #endregion	Public Methods

        #region		Protected Methods
        /// <summary>
        /// Clear does not pass through OnRemove, so clearing raises no ObjectRemoved events.
        /// </summary>
        protected override void OnClear()
        {
            base.OnClear();
        }

        /// <summary>
        /// This runs before the item is stored, so a rejected duplicate leaves the list unchanged.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            if (value != null && List.Contains(value))
            {
                throw new ApplicationException((string)ResourceStringHelper.GetObjectsResourceString("object.exists.in.folder", ((IObject)value).Name));
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            // Fire the event, that the object is added to the list
            if (this.ObjectAdded != null && value != null)
                this.ObjectAdded(this, new ObjectEventArgs((IObject)value));
        }

        /// <summary>
        /// Fires removal events for the object and its whole subtree before it leaves the list,
        /// without notifying the object browser.
        /// </summary>
        protected override void OnRemove(int index, object value)
        {
            this.FireRemove((IObject)value, false);
        }

        /// <summary>
        /// Any value already in the list is refused, including one assigned back to the slot it
        /// already holds.
        /// </summary>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if (newValue != null && List.Contains(newValue))
            {
                throw new ApplicationException((string)ResourceStringHelper.GetObjectsResourceString("destination.folder.same.as.source.folder", ((IObject)newValue).Name));
            }
        }
        /// <summary>
        /// Left empty so that null items are accepted, since CollectionBase's default validation
        /// rejects null.
        /// </summary>
        protected override void OnValidate(object value)
        {
        }
        protected virtual int DetermineInsertIndex(int index, IObject value)
        {
            return index;
        }
        #endregion	Protected Methods

        #region		Private Methods

        /// <summary>
        /// Each non-null item is marked deleting unless a move is in progress. The per-item
        /// overload calls back into this method on each child collection, so the walk reaches every
        /// descendant.
        /// </summary>
        protected virtual void FireRemove(bool notifyObjectBrowser)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i] != null)
                {
                    if (!this.moving)
                        (List[i] as IObject).IsDeleting = true;

                    this.FireRemove((IObject)List[i], notifyObjectBrowser); //If any object exists then it calls
                    //else it should have no action performed
                }
            }
        }

        protected virtual void FireRemove(IObject value, bool notifyObjectBrowser)
        {
            // Fire the event, that the object is removed to the list
            if (this.ObjectRemoved != null && value != null)
            {
                this.ObjectRemoved(this, new ObjectEventArgs(value));
            }

            // No browser notice is sent during a move, and children get the flag only while not
            // moving.
            if (!this.moving && notifyObjectBrowser)
            {
                ServiceManager.ObjectBrowserService.NotifyOfObjectRemoved(value);
            }

            if (value != null && value.Children.Count > 0)
            {
                value.Children.FireRemove(notifyObjectBrowser && !this.moving);
            }
        }
        protected void NotifyOfChildrenReordered(int oldIndex, int newIndex, IObject obj)
        {
            if (this.ChildrenReordered != null)
            {
                this.ChildrenReordered(this, new ChildrenReorderedEventArgs(oldIndex, newIndex, obj));
            }
        }
        #endregion	Private Methods
        #region		Internal Properties
        bool moving;
        /// <summary>
        /// The setter pushes the value into every non-null item's Children, which recurses, so the
        /// whole subtree shares it.
        /// </summary>
        protected internal bool Moving
        {
            get
            {
                return moving;
            }
            set
            {
                moving = value;
                for(int i = 0; i < this.Count; i++)
                {
                    if (this[i] != null)
                    {
                        this[i].Children.Moving = value;
                    }
                }
            }
        }
        #endregion  Internal Properties
    }
}
