/*
 * Holds DiagramObjects in a typed list and ties each member to the collection. When an object is
 * added, the completion hooks set its Owner to this collection and its DiagramInformation to the
 * collection's, and register its associated id with that DiagramInformation. Removal, replacement
 * and Clear undo all three. Every change marks the DiagramInformation modified, and add, remove
 * and clear raise an event. The collection also acts as the members' IControlSurrogate, handing
 * out the window handle of its Control. The control, the DiagramInformation and the event handlers
 * are not serialized, so they must be set again after deserialization.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Diagramming
{
	[Serializable]
	public class DiagramObjectCollection : CollectionBase, IControlSurrogate
	{
		/// <summary>
		/// This control's window handle is handed to members through GetControlHandle, and they use
		/// it to repaint.
		/// </summary>
		[NonSerialized]
		private Control _control;

		/// <summary>
		/// Shared with every member; changing it through the DiagramInformation property pushes the
		/// new value to all current members.
		/// </summary>
		[NonSerialized]
		private DiagramInformation _diagramInformation;

		/// <summary>
		/// Assigning through the indexer runs OnSetComplete, which detaches the old object and
		/// attaches the new one.
		/// </summary>
		public DiagramObject this[int index]
		{
			get { return (DiagramObject) List[index]; }
			set { List[index] = value; }
		}

		public int Add(DiagramObject value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Each item goes through Add, so the insert hooks and events run once per item. An element
		/// that is not a DiagramObject makes the foreach cast throw InvalidCastException, leaving
		/// the earlier items added.
		/// </summary>
		public void AddRange(System.Collections.ICollection collection)
		{
            foreach (DiagramObject item in collection)
            {
                Add(item);
            }
		}

		public int IndexOf(DiagramObject value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, DiagramObject value)
		{
			List.Insert(index, value);
		}

		public void Remove(DiagramObject value)
		{
			List.Remove(value);
		}

		public bool Contains(DiagramObject value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Not all objects will add themselves to a diagam in all contexts,
		/// hence the need for this method.
		/// </summary>
		public void RemoveInvalidObjects()
		{
            // ToList takes a snapshot so that removing during the loop does not break enumeration.
            // OfType skips null entries. Each removal runs OnRemoveComplete like any other Remove.
            foreach (DiagramObject linkDiagramObject in List.OfType<DiagramObject>().Where(o => !o.CanBeAdded).ToList())
            {
                List.Remove(linkDiagramObject);
            }
		}

		/// <summary>
		/// Returns the first selected member in list order, or null when none is selected.
		/// </summary>
		public DiagramObject SelectedObject
		{
			get
			{
				DiagramObject diagramObject = null;
				for (int i = 0; i < List.Count; i++)
				{
					if (this[i].Selected)
					{
						diagramObject = this[i];
						break;
					}
				}

				return diagramObject;
			}
		}

		/// <summary>
		/// Returns the selected members in list order, or an empty array when none is selected.
		/// </summary>
		public DiagramObject[] AllSelectedObjects
		{
			get
			{
				var diagramObjects = new System.Collections.Generic.List<DiagramObject>();
				for (int i = 0; i < List.Count; i++)
				{
                    if (this[i].Selected)
                    {
                        diagramObjects.Add(this[i]);
                    }
				}

				return diagramObjects.ToArray();
			}
		}

		/// <summary>
		/// Returns IntPtr.Zero when no control is set or the control is disposed.
		/// </summary>
		public IntPtr GetControlHandle()
		{
            var controlHandle = IntPtr.Zero;
            if (_control != null)
            {
                if (_control.InvokeRequired)
                {
                    // Invoke copies ref results back into the argument array, so the handle is
                    // read from slot 1 afterwards.
                    object[] parameters = { _control, controlHandle };
                    _control.Invoke(new GetControlHandleDelegate(DoGetControlHandle), parameters);
                    controlHandle = (IntPtr)parameters[1];
                }
                else
                {
                    DoGetControlHandle(_control, ref controlHandle);
                }
            }

            return controlHandle;
        }

		private static void DoGetControlHandle(Control control, ref IntPtr handle)
		{
			// A disposed control is skipped, leaving the handle at its zero starting value.
			if (!control.IsDisposed)
			{
				handle = control.Handle;
			}
		}

        public Control Control
        {
            get { return _control; }
            set { _control = value; }
        }

        internal DiagramInformation DiagramInformation
        {
            get { return _diagramInformation; }
            set
            {
                // Assigning the same value does nothing. A different value resets Owner and
                // DiagramInformation on each member but does not touch associated-id registration.
                if (value != _diagramInformation)
                {
                    _diagramInformation = value;
                    for (int i = 0; i < List.Count; i++)
                    {
                        this[i].Owner = this;
                        this[i].DiagramInformation = _diagramInformation;
                    }
                }
            }
        }

		/// <summary>
		/// This sorts with the default comparer, so members must compare through their own
		/// IComparable. Sorting InnerList directly fires no hooks, no events and no modified flag.
		/// </summary>
		internal void Sort()
		{
			base.InnerList.Sort();
		}

		/// <summary>
		/// CollectionBase calls OnClear before emptying the list, so this loop still sees every
		/// member and can detach it and unregister its id.
		/// </summary>
		protected override void OnClear()
		{
			base.OnClear();
			for (int i = 0; i < Count; i++)
			{
				this[i].Owner = null;
				this[i].DiagramInformation = null;
				_diagramInformation?.ChangeAssociatedId(this[i], this[i].AssociatedObjectId, Guid.Empty);
            }

			if (DiagramObjectsCleared != null)
			{
				DiagramObjectsCleared(this, EventArgs.Empty);
			}

			FlagParentModified();
		}

		/// <summary>
		/// These empty overrides add no checks before a change; all the wiring happens in the
		/// Complete hooks.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
		}

		/// <summary>
		/// A null entry skips the wiring, but the event is still raised, carrying a null
		/// DiagramObject, and the modified flag is still set.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
            if (value != null)
            {
                DiagramObject diagramObject = (DiagramObject)value;
			    diagramObject.Owner = this;
			    diagramObject.DiagramInformation = _diagramInformation;
			     _diagramInformation?.ChangeAssociatedId(diagramObject, Guid.Empty, diagramObject.AssociatedObjectId);
            }
	        DiagramObjectAdded?.Invoke(this, new DiagramObjectEventArgs((DiagramObject)value));
			FlagParentModified();
		}

		protected override void OnRemove(int index, object value)
		{
		}

		/// <summary>
		/// This reverses OnInsertComplete: it clears Owner and DiagramInformation and moves the
		/// associated id registration back to Guid.Empty.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
            if (value != null)
            {
                DiagramObject diagramObject = (DiagramObject)value;
            diagramObject.Owner = null;
			diagramObject.DiagramInformation = null;
			_diagramInformation?.ChangeAssociatedId(diagramObject, diagramObject.AssociatedObjectId, Guid.Empty);
                }
			DiagramObjectRemoved?.Invoke(this, new DiagramObjectEventArgs((DiagramObject)value));
			FlagParentModified();
		}

        protected override void OnSet(int index, object oldValue, object newValue)
		{
        }

		/// <summary>
		/// Unlike insert and remove, the members are rewired before calling the base, and a
		/// replacement raises no event.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			if (oldValue != null)
			{
				DiagramObject oldDiagramObject = (DiagramObject)oldValue;
				oldDiagramObject.Owner = null;
				oldDiagramObject.DiagramInformation = null;
			    _diagramInformation?.ChangeAssociatedId(oldDiagramObject, oldDiagramObject.AssociatedObjectId, Guid.Empty);
            }

            if (newValue != null)
            {
                DiagramObject newDiagramObject = (DiagramObject)newValue;
                newDiagramObject.Owner = this;
                newDiagramObject.DiagramInformation = _diagramInformation;
                _diagramInformation?.ChangeAssociatedId(newDiagramObject, Guid.Empty, newDiagramObject.AssociatedObjectId);
            }

            base.OnSetComplete(index, oldValue, newValue);

            FlagParentModified();
		}

		/// <summary>
		/// Overriding with an empty body drops CollectionBase's null check, so null entries are
		/// accepted, which is why the hooks above test for null.
		/// </summary>
		protected override void OnValidate(object value)
		{
		}

		/// <summary>
		/// Handlers are not serialized and must be attached again after deserialization.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<DiagramObjectEventArgs> DiagramObjectAdded;

		[field: NonSerialized]
		public event EventHandler<DiagramObjectEventArgs> DiagramObjectRemoved;

		[field: NonSerialized]
		public event EventHandler DiagramObjectsCleared;

		/// <summary>
		/// Does nothing while no DiagramInformation is attached.
		/// </summary>
		private void FlagParentModified()
		{
			if (_diagramInformation != null)
			{
				_diagramInformation.Modified = true;
			}
		}

		/// <summary>
		/// The ref parameter lets the handle be returned through Control.Invoke's argument array.
		/// </summary>
		internal delegate void GetControlHandleDelegate(Control control, ref IntPtr handle);
	}
}
