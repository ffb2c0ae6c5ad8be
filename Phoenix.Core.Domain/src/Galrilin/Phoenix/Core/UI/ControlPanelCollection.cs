/*
 * Typed CollectionBase of IControlPanel entries that, while Sorted is true, keeps itself in
 * descending order of panel Text using its own Compare. Adding or removing through the list raises
 * ControlPanelAdded or ControlPanelRemoved once the change completes. Clear and replacement
 * through the indexer raise neither event, and the indexer does not re-sort.
 */
using System;
using System.Collections;

namespace Galrilin.Phoenix.Core.UI
{
    public class ControlPanelCollection : CollectionBase, IComparer
    {
        private bool sorted = true;
        public ControlPanelCollection()
        { }
        
        public virtual IControlPanel this[int index]
        {
            get
            {
                return ((IControlPanel)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(IControlPanel value)
        {
            // List.Add already sorts inside OnInsertComplete, so the returned index is looked up
            // again after sorting. For example, adding "B" to ["C", "A"] returns 1, not 2.
            int index = List.Add(value);
            if (this.sorted)
            {
                Sort();
                index = this.IndexOf(value);
            }
            return index;
        }

        public int IndexOf(IControlPanel value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, IControlPanel value)
        {
            // While sorted, the requested index holds only until the sort, so the panel may end up
            // at another position.
            List.Insert(index, value);
            if (this.sorted)
            {
                Sort();
            }
        }

        public void Remove(IControlPanel value)
        {
            List.Remove(value);
        }

        public virtual bool Contains(IControlPanel value)
        {
            return (List.Contains(value));
        }

        protected override void OnClear()
        {
            base.OnClear();
        }

        protected override void OnInsert(int index, object value) {}

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            if (this.sorted)
            {
                Sort();
            }

            if (ControlPanelAdded != null)
            {
                ControlPanelAdded(this, new ControlPanelEventArgs((IControlPanel)value));
            }
        }

        protected override void OnRemove(int index, object value) {}

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            if (ControlPanelRemoved != null)
            {
                ControlPanelRemoved(this, new ControlPanelEventArgs((IControlPanel)value));
            }
        }

        protected override void OnSet(int index, object oldValue, object newValue) {}

        protected override void OnValidate(object value) {}

        public event ControlPanelAddedEventHandler ControlPanelAdded;

        public event ControlPanelRemovedEventHandler ControlPanelRemoved;

        #region Sorting
        public bool Sorted
        {
            get
            {
                return this.sorted;
            }
            set
            {
                // Sorts only when switching from false to true. Setting false keeps the current
                // order, and later additions are appended unsorted.
                bool needSorting = value && (value != sorted);
                this.sorted = value;
                if (needSorting)
                {
                    this.Sort();
                }
            }
        }

        public void Sort()
        {
            // Sorting InnerList bypasses the CollectionBase hooks, so reordering raises no events.
            // Calling Sort also turns Sorted on.
            this.InnerList.Sort(this);
            this.sorted = true;
        }

        public int Compare(object x, object y)
        {
            IControlPanel xs = (IControlPanel)x;
            IControlPanel ys = (IControlPanel)y;
			// The arguments are compared in reverse, which gives descending order: "Beta" sorts
			// before "Alpha". String.CompareTo is culture-sensitive.
			return ys.Text.CompareTo(xs.Text);
        }
        #endregion
    }

    public class ControlPanelEventArgs : EventArgs
    {
        private IControlPanel controlPanel;
        public ControlPanelEventArgs(IControlPanel controlPanel)
        {
            this.controlPanel = controlPanel;
        }

        public IControlPanel ControlPanel
        {
            get
            {
                return this.controlPanel;
            }
        }
    }


}
