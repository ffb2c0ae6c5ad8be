using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Event data carrying the connector that was added to or removed from a ConnectorCollection.
	/// </summary>
	public class ConnectorEventArgs : EventArgs
	{
		private Connector connector;
		
		public ConnectorEventArgs(Connector connector)
		{
			this.connector = connector;
		}
		
		#region Public Properties
		
		public Connector Connector
		{
			get { return connector; }
		}
		
		#endregion
	}

	/// <summary>
	/// Typed list of connectors that keeps each connector's Owner and DiagramInformation pointing
	/// at this collection and its diagram, and marks the diagram modified on every change.
	/// </summary>
	[Serializable]
	public class ConnectorCollection : CollectionBase, IControlSurrogate
	{
		#region Public Events
		
		/// <summary>
		/// Handlers are not serialized, so after deserialization these events have no subscribers
		/// until they are wired again.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<ConnectorEventArgs> ConnectorAdded;
		
		[field: NonSerialized]
		public event EventHandler<ConnectorEventArgs> ConnectorRemoved;

		[field: NonSerialized]
		public event EventHandler ConnectorsCleared;
		
		#endregion

		#region Member Variables
		
		/// <summary>
		/// The control and diagram back-references are not serialized; PerformOnDeserialization and
		/// CompleteDeserialization restore them.
		/// </summary>
		[NonSerialized]
		private Control control;
		[NonSerialized]
		private DiagramInformation diagramInformation;
		
		#endregion
		
		#region Constructors
		
		public ConnectorCollection()
			:base()
		{}
		
		#endregion
		
		#region Public Properties
		
		public Connector this[int index]
		{
			get { return (Connector)this.List[index]; }
			set { this.List[index] = value; }
		}

		/// <summary>
		/// Convenience method to return the first connector we find that is
		/// marked Selected.  Returns null if nothing could be found.
		/// </summary>
		public Connector SelectedConnector
		{
			get
			{
				Connector retFigure = null;

				// Linear scan in list order, so with several selected connectors the one with the
				// lowest index wins.
				for (int i=0; i<this.List.Count; ++i)
				{
					if (this[i].Selected)
					{
						retFigure = this[i];
						break;
					}
				}

				return retFigure;
			}
		}


		/// <summary>
		/// Returns all the figures that are marked as selected.
		/// </summary>
		public Connector[] AllSelectedConnectors
		{
			get
			{
				List<Connector> retSelectedFigures = new List<Connector>();

				for (int i=0; i<this.List.Count; i++)
				{
					if (this[i].Selected)
					{
						retSelectedFigures.Add( this[i] );
					}
				}

				return retSelectedFigures.ToArray();
			}
		}
		
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Builds/gets an arrary of Connectors that are based off of the
		/// start object identified by "obj".  This can be used when the 
		/// object is going to be resized so that the Connectors can be
		/// marked dirty and have their positions recalculated.
		/// </summary>
		/// <param name="obj">
		/// The start object we want to grab Connectors for.
		/// </param>
		/// <returns>
		/// Returns an array of Connectors based off of the object given in
		/// obj.  If we couldn't find any Connectors then we return a 0
		/// count Connector array.
		/// </returns>
		public Connector[] GetConnectorsForStartObject(DiagramObject obj)
		{
			List<Connector> objs = new List<Connector>();
			
			// Matches by reference equality, so only this exact DiagramObject instance counts, not
			// an equal copy.
			for (int i = 0; i < this.Count; ++i)
			{
				if (this[i].StartObject == obj)
				{
					objs.Add(this[i]);
				}
			}
			
            Connector[] retObjs = new Connector[objs.Count];
            objs.CopyTo(retObjs, 0);
            return retObjs;
		}
		
		/// <summary>
		/// Builds/gets an arrary of Connectors that are based off of the
		/// end object identified by "obj".  This can be used when the 
		/// object is going to be resized so that the Connectors can be
		/// marked dirty and have their positions recalculated.
		/// </summary>
		/// <param name="obj">
		/// The end object we want to grab Connectors for.
		/// </param>
		/// <returns>
		/// Returns an array of Connectors based off of the object given in
		/// obj.  If we couldn't find any Connectors then we return a 0
		/// count Connector array.
		/// </returns>
		public Connector[] GetConnectorsForEndObject(DiagramObject obj)
		{
            List<Connector> objs = new List<Connector>();
			
			for (int i = 0; i < this.Count; ++i)
			{
				if (this[i].EndObject == obj)
				{
					objs.Add(this[i]);
				}
			}
			
			Connector[] retObjs = new Connector[objs.Count];
			objs.CopyTo(retObjs, 0);
            return retObjs;
		}
		
		
		/// <summary>
		/// Method that gets a connector that connects the start and end objects.
		/// </summary>
		/// <param name="startObject">
		/// The starting object.
		/// </param>
		/// <param name="endObject">
		/// The ending object
		/// </param>
		/// <returns>
		/// Returns the connector that connects the start and end object, null if
		/// none are found.
		/// </returns>
		public Connector GetConnectorForObjects(DiagramObject startObject, DiagramObject endObject)
		{
			Connector foundConnector = null;

			// The returned array is discarded; the loop below does the actual search.
			this.GetConnectorsForStartObject(startObject);

			for (int i=0; i<this.Count; ++i)
			{
				// Only the first match in list order is returned when several connectors join the
				// same pair.
				if ((this[i].StartObject == startObject) && (this[i].EndObject == endObject))
				{
					foundConnector = this[i];
					break;
				}
			}

			return foundConnector;
		}

        public int Add(Connector value)
        {
            return this.List.Add(value);
        }


        public void AddRange (ICollection collection)
        {
            foreach (Connector connector in collection)
            {
                Add(connector);
            }
        }


        public int
		IndexOf(Connector value)
		{
			return this.List.IndexOf(value);
		}

		public void Insert(int index, Connector value)
		{
			this.List.Insert(index, value);
		}

		public void Remove(Connector value)
		{
			this.List.Remove(value);
		}
        
        public bool Contains(Connector value)
        {
            return this.List.Contains(value);
        }
        #endregion
        #region IControlSurrogate Members

        public IntPtr GetControlHandle()
        {
			// Returns IntPtr.Zero when no control is attached; reading Handle creates the window
			// handle if it does not exist yet.
			if ( control != null )
			{
				return control.Handle;
			}
			
			return IntPtr.Zero;
        }

        public Control Control
        {
            get { return control; }
			set { control = value; }
        }
		
		internal DiagramInformation DiagramInformation
		{
			get { return diagramInformation; }
			set
			{
				// Existing connectors are re-parented only when the diagram actually changes, so
				// setting the same value again costs nothing.
				if ( value != diagramInformation )
				{
					diagramInformation = value;
					
					for (int i=0; i<this.List.Count; ++i)
					{
						this[i].Owner = this;
						this[i].DiagramInformation = diagramInformation;
					}
				}
			}
		}
		
		#endregion
		
		
		#region CollectionBase Overrides
		
		protected override void OnClear()
		{
			base.OnClear();
			
			// CollectionBase clears the inner list before OnClearComplete, but OnClear runs first,
			// so the connectors are still present here and can be detached.
			for (int i=0; i<this.Count; ++i)
			{
				this[i].Owner = null;
				this[i].DiagramInformation = null;
			}
			
			if ( ConnectorsCleared != null )
			{
				ConnectorsCleared(this, EventArgs.Empty);
			}
			
			// Clearing, inserting, removing or replacing a connector all flag the owning diagram
			// modified; with no diagram attached nothing is flagged.
			this.flagParentModified();
		}

		/// <summary>
		/// Empty overrides keep the base hooks from doing any work before the change; all
		/// bookkeeping happens in the Complete methods.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			
			// A null entry is allowed into the list; it gets no owner but ConnectorAdded is still
			// raised with a null Connector.
			if ( value != null )
			{
				((Connector)value).Owner = this;
				((Connector)value).DiagramInformation = diagramInformation;
			}
			
			if ( ConnectorAdded != null )
			{
				ConnectorAdded(this, new ConnectorEventArgs((Connector)value));
			}

			this.flagParentModified();
		}

        protected override void OnRemove(int index, object value)
		{}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);

			((Connector)value).Owner = null;
			((Connector)value).DiagramInformation = null;
			
			if ( ConnectorRemoved != null )
			{
				ConnectorRemoved(this, new ConnectorEventArgs((Connector)value));
			}
			
			this.flagParentModified();
		}

        protected override void OnSet(int index, object oldValue, object newValue)
		{}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			
			((Connector)oldValue).Owner = null;
			((Connector)oldValue).DiagramInformation = null;
			((Connector)newValue).Owner = this;
			((Connector)newValue).DiagramInformation = diagramInformation;
				
			this.flagParentModified();
		}

		/// <summary>
		/// No type check is made, so any object can be inserted; the Connector casts in the
		/// Complete methods throw afterwards for other types.
		/// </summary>
		protected override void OnValidate(object value)
		{}
		
		#endregion
		
		#region Utility Methods
		
		private void flagParentModified()
		{
			if ( diagramInformation != null )
			{
				diagramInformation.Modified = true;
			}
		}
		
		#endregion
    }
}
