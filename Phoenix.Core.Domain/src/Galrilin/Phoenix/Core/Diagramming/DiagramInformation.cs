using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Class that holds the diagram information as a collection of DiagramObject's and
	/// Connector's.
	/// </summary>
	[Serializable]
	public class DiagramInformation : ObjectBase, ICloneable
	{
		#region Member Variables

		private bool allowObjectDeletes = true;
		private ConnectorCollection connectors;
		private DiagramObjectCollection diagramObjects;
		[NonSerialized]
		private int invalidateSuspendedCount;
		/// <summary>
		/// Maps an associated object id to its box and is kept up to date by ChangeAssociatedId;
		/// each id can map to only one box.
		/// </summary>
		private Dictionary<Guid, DiagramObject> associatedObjects;

		#endregion

		#region Constructors

		public DiagramInformation()
		{
            associatedObjects = new Dictionary<Guid, DiagramObject>();

            connectors = new ConnectorCollection();
            // The collections need their back-reference so that changes to them mark this diagram
            // modified.
            connectors.DiagramInformation = this;

            diagramObjects = new DiagramObjectCollection();
            diagramObjects.DiagramInformation = this;
		}

		/// <summary>
		/// This constructor restores no fields itself; PerformOnDeserialization re-links the
		/// collections afterwards.
		/// </summary>
		protected DiagramInformation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{}

		#endregion

		#region Public Properties

        public Control Control
        {
            get { return diagramObjects.Control; }
            set
            {
                diagramObjects.Control = value;
                connectors.Control = value;
            }
        }

        /// <summary>
        /// Gets all the connectors as part of this diagram info container.
        /// </summary>
        public ConnectorCollection Connectors
        {
            get { return connectors; }
        }

        /// <summary>
        /// Gets the collection of diagram objects that is present in this
        /// diagram information container.
        /// </summary>
        public DiagramObjectCollection DiagramObjects
        {
            get { return diagramObjects; }
        }


        /// <summary>
        /// Accessor that gets the first object marked as selected in
        /// the diagram information.
        /// </summary>
        public DiagramObject SelectedObject
        {
            get { return diagramObjects.SelectedObject; }
        }

        /// <summary>
        /// Gets all the objects in the diagram that are marked as selected.
        /// </summary>
        public DiagramObject[] SelectedObjects
        {
            get { return diagramObjects.AllSelectedObjects; }
        }
		
		public DiagramObject FindDiagramObjectByAssociatedId(Guid associatedId)
		{
			DiagramObject result = null;

			if (associatedObjects.ContainsKey(associatedId))
			{
				result = associatedObjects[associatedId];
			}
			return result;
		}
		
		/// <summary>
		/// Gets or sets a flag that stipulates if objects can be deleted via
		/// the UI.  Removals through source are always allowed.
		/// </summary>
		public bool AllowObjectDeletes
		{
			get { return allowObjectDeletes; }
			set
			{
				if ( value != allowObjectDeletes )
				{
					allowObjectDeletes = value;
					this.Modified = true;
				}
			}
		}
		
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Method to attempt to place the incoming DiagramObject in
		/// an empty space on the diagram.  The default preferred point
		/// used in this method will be (10,10).
		/// </summary>
		/// <param name="diagramObject">
		/// The DiagramObject whose position we want to attempt to 
		/// set.  It should be noted that the DiagramObject should already exist in
		/// the DiagramObjectCollection.
		/// </param>
		public void PlaceDiagramObjectInEmptySpace(DiagramObject diagramObject)
		{
			this.PlaceDiagramObjectInEmptySpace(diagramObject, new Point(10, 10));
		}
		
		/// <summary>
		/// Method to attempt to place the incoming DiagramObject in
		/// an empty space on the diagram.
		/// </summary>
		/// <param name="diagramObject">
		/// </param>
        /// <param name="preferredPosition">
        /// </param>
		public void PlaceDiagramObjectInEmptySpace(DiagramObject diagramObject, Point preferredPosition)
		{
			const int	PADDING = 25;

			// Point.Empty, that is (0,0), is treated as "no preference" and replaced by (10,10).
			if (preferredPosition == Point.Empty)
			{
				preferredPosition = new Point(10, 10);
			}
			
			Rectangle bounds = new Rectangle(preferredPosition, diagramObject.ClientRectangle.Size);
			
			// Sized Count - 1 on the assumption that diagramObject is already in the collection;
			// if it is not, filling the array overruns it.
			Rectangle[] rectangles = new Rectangle[diagramObjects.Count - 1];
			
			int index = 0;
			for ( int i=0; i<diagramObjects.Count; ++i )
			{
				if ( diagramObjects[i] != diagramObject )
				{
					rectangles[index] = diagramObjects[i].ClientRectangle;
					index++;
				}
			}
			
			// Sorting the other rectangles fixes which overlap is found first on each pass.
			Array.Sort(rectangles, new RectangleComparer());
			
			// Wrapping to a new row only happens when a control is attached, since its client
			// width is the right edge.
			bool boundsSet = diagramObjects.Control != null;
			
			bool noIntersection = false;
			// Each pass moves the box just past the first rectangle it overlaps, 25 pixels to the
			// right, and repeats until it overlaps nothing. Example: a box at (10,10) that
			// overlaps a rectangle ending at X 200 moves to (225,10).
			while ( !noIntersection )
			{
				noIntersection = true;
				
				Rectangle intersectRect = Rectangle.Empty;
				for ( int i=0; i<rectangles.Length; ++i )
				{
					if ( rectangles[i].IntersectsWith(bounds) )
					{
						noIntersection = false;
						intersectRect = rectangles[i];
						break;
					}
				}
				
				if ( !noIntersection )
				{
					int X = intersectRect.Right + PADDING;
					int Y = bounds.Y;
					
					if ( boundsSet )
					{
						if ( (X + bounds.Width) > diagramObjects.Control.ClientRectangle.Right )
						{
							// On wrapping the box goes back to X 25 and down only 25 pixels, not a
							// full box height, so several passes may be needed to clear a row.
							X = PADDING;
							Y += PADDING;
						}
					}
					
					bounds.Location = new Point(X, Y);
				}
			}
			
			diagramObject.X = bounds.X;
			diagramObject.Y = bounds.Y;
		}
		
		/// <summary>
		/// Method that attempts to place the connectors as well as all diagram objects
		/// in a nice tree so that the diagram does not require any user intervention when auto generated.
		/// </summary>
		public void AutoArrangeObjects()
		{
            DiagramInformationHelper.AutoArrangeObjects(this);
		}

		/// <summary>
		/// Method called after the a DiagramInformation can be used after it has
		/// been deserialized.  This allows for all of the connectors and diagram
		/// objects to be properly intitialized and that any references back to
		/// the owner are properly in place.
		/// </summary>
		public void CompleteDeserialization()
		{
			for ( int i=0; i<connectors.Count; ++i )
			{
				connectors[i].Owner = connectors;
			}
			
            for (int i=0; i< diagramObjects.Count; ++i)
			{
				diagramObjects[i].Owner = diagramObjects;
			}
		}

		/// <summary>
		/// Gets this DiagramInformation based off of the relationships of all contained
		/// diagram objects as a ProcessNodeCollection.
		/// </summary>
		/// <returns>
		/// A process node collection that represents the visual (diagram) object
		/// layout in a "process tree" like structure.
		/// </returns>
		public ProcessNodeCollection GetAsProcessTree()
		{
			ProcessNodeCollection retCollection = new ProcessNodeCollection();
			
			for (int i=0; i<diagramObjects.Count; ++i)
			{
                bool isConnectedToEnd = false;

                // A box that is no connector's end has no incoming line and becomes a root of the
                // process tree at level 0.
                for (int c = 0; c < connectors.Count; ++c)
                {
                    if (connectors[c].EndObject == diagramObjects[i])
                    {
                        isConnectedToEnd = true;
                        break;
                    }
                }

				if ( !isConnectedToEnd )
				{
					int newNode = retCollection.Add(new ProcessNode(diagramObjects[i], null, 0));
					// Children start at level 1 and each further hop adds one level.
					addProcessNodes(retCollection[newNode].Children, diagramObjects[i], 1);
				}
			}
			
			return retCollection;
		}
		
		/// <summary>
		/// Gets the DiagramObject that is at the given point.
		/// </summary>
		/// <param name="point">
		/// </param>
		/// <returns>
		/// </returns>
        public DiagramObject GetDiagramObjectAtPoint(Point point)
		{
			List<DiagramObject> searchObjects = new List<DiagramObject>();
			
			DiagramObject retObject = null;
			
			foreach (DiagramObject diagramObject in diagramObjects)
			{
				// ClientRectangle.Contains excludes the right and bottom edges.
				if (diagramObject.ClientRectangle.Contains(point))
				{
					searchObjects.Add(diagramObject);
				}
			}
			
			// Return the object with the highest ZIndex.
			if (searchObjects.Count > 0)
			{
				retObject = searchObjects[0];
				// On equal ZIndex the first match in collection order is kept.
				for (int i=1; i<searchObjects.Count; ++i)
				{
					if (searchObjects[i].ZIndex > retObject.ZIndex)
					{
						retObject = searchObjects[i];
					}
				}
			}
			
			return retObject;
		}

        /// <summary>
        /// Gets the DiagramObject that contains the specified Tag.  Returns
        /// "null" if no matching Tag is found.
        /// </summary>
        /// <param name="searchTag">
        /// The Tag that we want to match against when looking for diagram objects.
        /// </param>
        /// <returns>
        /// Reference to the DiagramObject if the searchTag is found otherwise we
        /// return "null"
        /// </returns>
        public DiagramObject GetDiagramObjectForTag(object searchTag)
        {
            DiagramObject retObj = null;

            for (int i = 0; i < diagramObjects.Count; ++i)
            {
                // object.Equals lets null match null and compares value types such as ids by
                // value.
                if (object.Equals(diagramObjects[i].Tag, searchTag))
                {
                    retObj = diagramObjects[i];
                    break;
                }
            }

            return retObj;
        }

		/// <summary>
		/// Method used to notify outside world (generally diagram control)
		/// that nothing is selected anymore.
		/// </summary>
		public void NotifyOfNoDiagramObjectSelected()
		{
			if ( noDiagramObjectSelected != null )
			{
				noDiagramObjectSelected(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Event for use internally when the drawn object's edit
		/// has started.
		/// </summary>
		/// <param name="drawnObject"></param>
		public void NotifyOfDrawnObjectBeginEdit(DrawnObjectBase drawnObject)
		{
			if ( objectEditStarted != null )
			{
				objectEditStarted(this, new DrawnObjectEventArgs(drawnObject));
			}
		}
		
		/// <summary>
		/// Event for use internally when the drawn object's edit
		/// has ended.
		/// </summary>
		/// <param name="drawnObject"></param>
		public void NotifyOfDrawnObjectEndEdit(DrawnObjectBase drawnObject)
		{
			if ( objectEditEnded != null )
			{
				objectEditEnded(this, new DrawnObjectEventArgs(drawnObject));
			}
		}
		
		/// <summary>
		/// Method used to suspend invalidate calls.  This is mainly
		/// used internally for things like iterating through the all
		/// the objects to select quickly (prevents redraws not needed).
		/// </summary>
		/// <remarks>
		/// This method is reference counted, that is for every call to
		/// SuspendInvalidate you must call ResumeInvalidate.
		/// </remarks>
		public void SuspendInvalidate()
		{
			// Not serialized, so a deserialized diagram always starts with invalidation enabled.
			invalidateSuspendedCount++;
		}
		
		/// <summary>
		/// Method to end a SuspendInvalidate and allow normal invalidate.
		/// </summary>
		/// <remarks>
		/// This method is reference counted, that is for every call to
		/// SuspendInvalidate you must call ResumeInvalidate.
		/// </remarks>
		public void ResumeInvalidate()
		{
            // Only the call that brings the count back to zero repaints; calling Resume more often
            // than Suspend drives the count negative so later suspends no longer line up.
            invalidateSuspendedCount -= 1;

            if (invalidateSuspendedCount == 0 && Control != null && !Control.IsDisposed)
            {
                // From another thread the repaint is posted to the UI thread; without a handle
                // there is nothing to post to, so it is done directly.
                if (Control.InvokeRequired && Control.IsHandleCreated)
                {
                    Control.BeginInvoke(new InvalidateDelegate(invalidateParentControl));
                }
                else
                {
                    invalidateParentControl();
                }
            }
		}

		/// <summary>
		/// Method that attempts to select the associated diagram object for
		/// the IObject object.
		/// </summary>
		/// <param name="obj">
		/// The object to find the associated diagram object for (IObject).
		/// </param>
		/// <param name="unselectOtherObjects">
		/// </param>
		public void SelectRelatedDiagramObject(IObject obj, bool unselectOtherObjects)
		{
            foreach (DiagramObject diagramObject in diagramObjects)
            {
                // Every box whose associated id matches is selected, not just the first.
                if (diagramObject.AssociatedObjectId == obj.Id)
                {
                    diagramObject.Selected = true;
                }
                else if (unselectOtherObjects)
                {
                    diagramObject.Selected = false;
                }
            }
		}

		#endregion


		#region Events

		/// <summary>
		/// The event raised when a DrawnObject in the DiagramObjectCollection
		/// has asked to edit itself.
		/// </summary>
		public event EventHandler<DrawnObjectEventArgs> ObjectEditStarted
		{
			// Explicit accessors back these events with [NonSerialized] fields so subscribers are
			// not serialized with the diagram.
			add { objectEditStarted += value; }
			remove { objectEditStarted -= value; }
		}
		[NonSerialized]
		private EventHandler<DrawnObjectEventArgs> objectEditStarted;
		
		/// <summary>
		/// The event raised when a DrawnObject has ended editing.
		/// </summary>
		public event EventHandler<DrawnObjectEventArgs> ObjectEditEnded
		{
			add { objectEditEnded += value; }
			remove { objectEditEnded -= value; }
		}
		[NonSerialized]
		private EventHandler<DrawnObjectEventArgs> objectEditEnded;

		/// <summary>
		/// Occurs when a diagram object is selected.
		/// </summary>
		public event EventHandler<DiagramObjectEventArgs> DiagramObjectSelected
		{
			add { diagramObjectSelected += value; }
			remove { diagramObjectSelected -= value; }
		}
		[NonSerialized]
		private EventHandler<DiagramObjectEventArgs> diagramObjectSelected;

		/// <summary>
		/// Occurs when a diagram object is unselected.
		/// </summary>
		public event EventHandler<DiagramObjectEventArgs> DiagramObjectUnselected
		{
			add { diagramObjectUnselected += value; }
			remove { diagramObjectUnselected -= value; }
		}
		[NonSerialized]
		private EventHandler<DiagramObjectEventArgs> diagramObjectUnselected;

		/// <summary>
		/// Occurs when any diagram object is being unselected.
		/// </summary>
		public event EventHandler NoDiagramObjectSelected
		{
			add { noDiagramObjectSelected += value; }
			remove { noDiagramObjectSelected -= value; }
		}
		[NonSerialized]
		private EventHandler noDiagramObjectSelected;
		
		#endregion		
		
		#region Base Object Overrides

		/// <summary>
		/// Method that is to be implemented by derived classes if they need
		/// to perform any custom deserialization.
		/// </summary>
		protected override void PerformOnDeserialization()
        {
			// Re-attaches both collections, which also resets each item's Owner and diagram
			// reference.
			diagramObjects.DiagramInformation = this;
			connectors.DiagramInformation = this;
        }

        /// <summary>
        /// Method that gets the initial name for use on a newly created object.
        /// </summary>
        /// <returns>
        /// This value should be implemented as a resource string.
        /// </returns>
        /// <remarks>
        /// This method is called during construction so take time into account
        /// when doing custom logic that could be expensive.
        /// </remarks>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetDiagrammingResourceString("diagram.information.initial.name");
        }

        /// <summary>
        /// Gets the object type description.
        /// </summary>
        public override string ObjectType
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the index of the small icon associated with the object.
        /// </summary>
        public override int ImageIndex
        {
            get
            {
                return -1;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether something that is a core PHX 
		/// object has been modified.
		/// </summary>
		public override bool Modified
		{
			get
			{
				return base.Modified;
			}
            set
            {
                base.Modified = value;
            }
		}

		#endregion
		
		#region ICloneable Members

		public object Clone()
		{
            // Maps each original box to its clone so the cloned connectors can be rewired to the
            // cloned boxes.
            Dictionary<DiagramObject, DiagramObject> cloneMappings = new Dictionary<DiagramObject, DiagramObject>();

            DiagramInformation retDiagramInformation = new DiagramInformation();

            foreach (DiagramObject diagramObject in this.DiagramObjects)
			{
				DiagramObject cloneObject = diagramObject.Clone() as DiagramObject;
				cloneMappings.Add(diagramObject, cloneObject);
				retDiagramInformation.DiagramObjects.Add(cloneObject);
			}
			
			foreach (Connector conn in this.Connectors)
			{
				Connector cloneConnector = conn.Clone() as Connector;
				
				// A connector end that points outside this diagram keeps whatever reference the
				// connector clone carries.
				if (conn.StartObject != null)
				{
					if (cloneMappings.ContainsKey(conn.StartObject))
					{
                        DiagramObject cloneObject = cloneMappings[conn.StartObject];
						cloneConnector.StartObject = cloneObject;
					}
				}
				
				if (conn.EndObject != null)
				{
					if (cloneMappings.ContainsKey(conn.EndObject))
					{
                        DiagramObject cloneObject = cloneMappings[conn.EndObject];
						cloneConnector.EndObject = cloneObject;
					}
				}
				
				retDiagramInformation.Connectors.Add(cloneConnector);
			}
			
			return retDiagramInformation;
		}
		
		#endregion
		
		#region Internal Methods
		
		internal bool InvalidateSuspended
		{
			get { return invalidateSuspendedCount != 0; }
		}

		/// <summary>
		/// Change a particular diagram object's associated object id
		/// </summary>
		/// <param name="diagramObject">
		/// The diagram object to change the id for.
		/// </param>
		/// <param name="oldValue">
		/// The old value of the associated Id
		/// </param>
		/// <param name="newValue">
		/// The new value for the AssociatedObjectID
		/// </param>
		internal void ChangeAssociatedId(DiagramObject diagramObject, Guid oldValue, Guid newValue)
		{
			bool modifyFlagged = false;

			// Removes the old id first, so moving a box to a new id leaves no stale entry.
			if (associatedObjects.ContainsKey(oldValue))
			{
				associatedObjects.Remove(oldValue);
				modifyFlagged = true;
			}
			if (newValue != Guid.Empty)
			{
				// Add throws if another box already holds newValue; Guid.Empty is never stored.
				associatedObjects.Add(newValue, diagramObject);
				modifyFlagged = true;
			}
			if (modifyFlagged)
			{
				this.Modified = true;
			}
		}
		
		
		/// <summary>
		/// Notify listeners that a diagram object has been selcted.
		/// </summary>
		/// <param name="diagramObject">
		/// The diagram object being selected.
		/// </param>
		internal void NotifyOfDiagramObjectSelected(DiagramObject diagramObject)
		{
			if ( diagramObjectSelected != null )
			{
				diagramObjectSelected(this, new DiagramObjectEventArgs(diagramObject));
			}
		}
		
		/// <summary>
		/// Notify listeners that a diagram object has been unselected.
		/// </summary>
		/// <param name="diagramObject">
		/// The DiagramObject being unselected.  (Could be null for root 
		/// levels objects that are derived from this object).
		/// </param>
		internal void NotifyOfDiagramObjectUnselected(DiagramObject diagramObject)
		{
			if ( diagramObjectUnselected != null )
			{
				diagramObjectUnselected(this, new DiagramObjectEventArgs(diagramObject));
			}
		}
		
		#endregion
		
		#region Utility Methods
		
		/// <summary>
		/// Utility method that is called to build up a tree based method
		/// of process nodes.
		/// </summary>
		/// <param name="result">
		/// The result node collection to store the process nodes in.
		/// </param>
		/// <param name="parentObject">
		/// The DiagramObject that is the parent (start object) for the connectors
		/// that are to be added to the process list.
		/// </param>
		/// <param name="level">
		/// The level that we are currently operating at.
		/// </param>
		private void addProcessNodes(ProcessNodeCollection result, DiagramObject parentObject, int level)
		{
			addProcessNodes(result, parentObject, level, new List<DiagramObject>());
		}

		private void addProcessNodes(ProcessNodeCollection result, DiagramObject parentObject, int level, List<DiagramObject> path)
		{
			path.Add(parentObject);
			for (int i=0; i<connectors.Count; ++i)
			{
				// Recursion follows connectors from start to end, skipping any box already on the
				// current path so a cycle of connectors ends.
				if (connectors[i].StartObject == parentObject)
				{
					if (connectors[i].EndObject != null && !path.Contains(connectors[i].EndObject))
					{
						int newNode = result.Add(new ProcessNode(connectors[i].EndObject, connectors[i].StartObject, level));
						addProcessNodes(result[newNode].Children, connectors[i].EndObject, level + 1, path);
					}
				}
			}
			path.RemoveAt(path.Count - 1);
		}
		
        /// <summary>
        /// Simply invalidates the parent control.
        /// </summary>
        private void invalidateParentControl()
		{
            Control.Invalidate();
        }

		#endregion
	}
}
