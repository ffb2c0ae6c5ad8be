/*
 * Wraps CollectionBase as a list of VersioningLabel objects and announces changes through four
 * events. The typed methods pass straight to the inner List. CollectionBase then calls the
 * On...Complete hooks after each change, and those raise Added, Removed, Replaced or Cleared. The
 * pre-change hooks and validation are overridden as empty, so nothing runs before the list
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Objects.Versioning
{    
    
    public class VersioningLabelCollection : CollectionBase
    {

        #region Events
        /// <summary>
        /// Added fires for both Add and Insert. Removed also fires for CollectionBase's RemoveAt.
        /// Cleared fires once for Clear, with no per-item Removed events.
        /// </summary>
        public event EventHandler<VersioningLabelEventArgs> VersioningLabelAdded;
        public event EventHandler<VersioningLabelEventArgs> VersioningLabelRemoved;
        public event EventHandler<VersioningLabelReplacedEventArgs> VersioningLabelReplaced;
        public event EventHandler VersioningLabelCleared;
        #endregion        

        public VersioningLabelCollection()
            : base()
        {
        }

        #region Public Methods
        /// <summary>
        /// Returns the index the label was placed at, which equals the old Count. Duplicates are
        /// not checked, so the same label can be added twice.
        /// </summary>
        public int Add(VersioningLabel value)
        {
            return this.List.Add(value);
        }

        public int IndexOf(VersioningLabel value)
        {
            return this.List.IndexOf(value);
        }

        public void Insert(int index, VersioningLabel value)
        {
            this.List.Insert(index, value);
        }

        public void Remove(VersioningLabel value)
        {
            this.List.Remove(value);
        }

        public bool Contains(VersioningLabel value)
        {
            return this.List.Contains(value);
        }

        public VersioningLabel this[int index]
        {
            get
            {
                return (VersioningLabel)this.List[index];
            }
            set
            {
                // The comparison is by reference on object. Assigning the same instance skips the
                // store and raises no Replaced event, while an equal but distinct label still
                // replaces it.
                if (this.List[index] != value)
                {
                    this.List[index] = value;
                }
            }
        }


        #endregion

        #region Protected Methods

        /// <summary>
        /// Called after CollectionBase has emptied the list, so handlers see a Count of zero.
        /// </summary>
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            if (this.VersioningLabelCleared != null)
            {
                this.VersioningLabelCleared(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Empty pre-change hooks mean nothing can veto or adjust an insert, remove or replace.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
        }
        
        /// <summary>
        /// Runs after the item is in the list, so handlers already find it at index. The as cast
        /// yields null if something other than a VersioningLabel was stored through the untyped
        /// IList.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            if (this.VersioningLabelAdded != null)
            {
                this.VersioningLabelAdded(this, new VersioningLabelEventArgs(value as VersioningLabel));
            }
        }

        protected override void OnRemove(int index, object value)
        {
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            if (this.VersioningLabelRemoved != null)
            {
                this.VersioningLabelRemoved(this, new VersioningLabelEventArgs(value as VersioningLabel));
            }
        }
        
        protected override void OnSet(int index, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Handlers receive both the outgoing and the incoming label, after the slot already holds
        /// the new one.
        /// </summary>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            if (this.VersioningLabelReplaced != null)
            {
                this.VersioningLabelReplaced(this, new VersioningLabelReplacedEventArgs(oldValue as VersioningLabel, newValue as VersioningLabel));
            }
        }

        /// <summary>
        /// Replaces CollectionBase's default check, so null values are accepted.
        /// </summary>
        protected override void OnValidate(object value)
        {
        }
        #endregion
    }

    /// <summary>
    /// Carries the one label that was added or removed. It may be null.
    /// </summary>
    public class VersioningLabelEventArgs : EventArgs
    {
        private VersioningLabel versioningLabel;
        
        public VersioningLabelEventArgs(VersioningLabel versioningLabel)
            : base()
        {
            this.versioningLabel = versioningLabel;
        }

        public VersioningLabel VersioningLabel
        {
            get
            {
                return this.versioningLabel;
            }
        }
    }

    /// <summary>
    /// Carries the label taken out of a slot and the label put in its place.
    /// </summary>
    public class VersioningLabelReplacedEventArgs : EventArgs
    {
        private VersioningLabel oldVersioningLabel;
        private VersioningLabel newVersioningLabel;
        
        public VersioningLabelReplacedEventArgs(VersioningLabel oldVersioningLabel, VersioningLabel newVersioningLabel) : base()
        {
            this.oldVersioningLabel = oldVersioningLabel;
            this.newVersioningLabel = newVersioningLabel;
        }

        public VersioningLabel OldVersioningLabel
        {
            get { return this.oldVersioningLabel; }
        }

        public VersioningLabel NewVersioningLabel
        {
            get { return this.newVersioningLabel; }
        }
    }
}
