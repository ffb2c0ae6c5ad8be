using System;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Workflow
{
	/// <summary>
	/// Represents a task item (checklist item) associated with an executable in the workflow.
	/// </summary>
	[Serializable]
	public class WorkflowTaskItem : SerializableObject, IWorkflowTaskItem
	{
		/// <summary>
		/// Only the IDs are stored. The live task item is looked up lazily and is not serialized.
		/// </summary>
		private Guid executableId;
		private Guid taskItemId;

		TaskItemCollection ownerCollection;

		[field:NonSerialized] 
		private event EventHandler completedChanged;

		[field:NonSerialized]
		private event EventHandler inErrorChanged;

		[field: NonSerialized]
		private event EventHandler categoryChanged;

		[field: NonSerialized]
		private event EventHandler propertyChanged;

		[field: NonSerialized]
		private event ItemEventHandler<ISelectable> selectedChanged;

		/// <summary>
		/// Because this flag is not serialized, a deserialized item hooks the executable item's
		/// events again on its first access.
		/// </summary>
		[NonSerialized] 
		bool eventsSet;
		[NonSerialized] 
		ITaskItem executableTaskItem;

		/// <summary>
		/// Creates an instance of this class that is associated with an executable
		/// </summary>
		/// <param name="executableTaskItem">The task item of the associated executable.</param>
		public WorkflowTaskItem(ITaskItem executableTaskItem)
		{
			// Only the IDs are kept from the given item; it is resolved again later through the
			// object browser.
			this.executableId = executableTaskItem.OwnerId;
			this.taskItemId = executableTaskItem.Id;
		}

		#region Constructors
		/// <summary>
		/// Constructor for deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected WorkflowTaskItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}
		#endregion

		#region ITaskItem Members

		///<summary>
		///    The ITaskItem of the associated executable
		///</summary>
		public ITaskItem ExecutableTaskItem
		{
			get { return getExecutableTaskItem(); }
		}


		/// <summary>
		/// Id of the workflowTaskItem object.
		/// </summary>
		public Guid Id
		{
			// Id, OwnerId and the null-aware getters below give defaults while the item cannot be
			// resolved. Members without ?. dereference the resolved item directly.
			get { return getExecutableTaskItem()==null? Guid.Empty : getExecutableTaskItem().Id; }
		}

		/// <summary>
		/// Id of the owner workflow object.
		/// </summary>
		public Guid OwnerId
		{
			get { return getExecutableTaskItem() == null ? Guid.Empty : getExecutableTaskItem().OwnerId; }
		}

		/// <summary>
		/// The item that owns the collection in which this item resides.
		/// </summary>
		public TaskItemCollection OwnerCollection
		{
			get { return ownerCollection; }
			set { ownerCollection = value; }
		}

		/// <summary>
		///    The category of the associated executable
		/// </summary>
		public TaskItemCategory Category
		{
			get { return getExecutableTaskItem()?.Category; }
			set { getExecutableTaskItem().Category = value; }
		}

		///<summary>
		///    The checklist item of the parent item.
		///</summary>
		public TaskItem ParentTaskItem
		{
			get { return (getExecutableTaskItem())?.ParentTaskItem; }
			set { (getExecutableTaskItem()).ParentTaskItem = value; }
		}

		///<summary>
		///    A collection of child checklist items
		///</summary>
		public GenericCollection<TaskItem> ChildTaskItems
		{
			get { return (getExecutableTaskItem())?.ChildTaskItems; }
		}

		///<summary>
		///    Caption of the associated executable
		///</summary>
		public ResourceString Caption
		{
			get { return (getExecutableTaskItem())?.Caption; }
			set { (getExecutableTaskItem()).Caption = value; }
		}

		///<summary>
		///    Whether the associated item is required
		///</summary>
		public bool Required
		{
			get { return (getExecutableTaskItem())?.Required ?? false; }
			set { (getExecutableTaskItem()).Required = value; }
		}

		///<summary>
		///    Index of the item within the collection, or -1 if it is not in a collection.
		///</summary>
		public int Index
		{
			get { return ownerCollection != null ? ownerCollection.IndexOf(this) : -1; }
			set
			{
				// The item is moved only when it is in a collection. It is removed before the
				// insert, so value counts positions after the removal. With five items, moving
				// index 1 to 3 leaves the item at index 3.
				int current = Index;
				if (value != current && current != -1)
				{
					TaskItemCollection c = ownerCollection;
					c.RemoveAt(current);
					c.Insert(value, this);
				}
			}
		}

		///<summary>
		///    Whether the item has been completed
		///</summary>
		public bool Completed
		{
			get { return (getExecutableTaskItem()).Completed; }
			set { (getExecutableTaskItem()).Completed = value; }
		}

		///<summary>
		///    Whether the item has been set to error mode.
		///</summary>
		public bool InError
		{
			get { return (getExecutableTaskItem()).InError; }
		}

		///<summary>
		///    The error message that was sent with the associated error.
		///</summary>
		public ResourceString ErrorMessage
		{
			get { return (getExecutableTaskItem()).ErrorMessage; }
		}

		///<summary>
		///    Places the item into (and out of) the error state.
		///</summary>
		public void Error(ResourceString errorMessage)
		{
			(getExecutableTaskItem()).Error(errorMessage);
		}

		///<summary>
		///    Resets the error condition for the item
		///</summary>
		public void ResetError()
		{
			(getExecutableTaskItem()).ResetError();
		}

		///<summary>
		///    Resets all error conditions for the item and its children.
		///</summary>
		public void Reset()
		{
			(getExecutableTaskItem()).Reset();
		}

		///<summary>
		///    Returns the text.
		///</summary>
		public string Text
		{
			get { return (getExecutableTaskItem()).Text; }
		}

		/// <summary>
		/// Raised when the Completed property changes
		/// </summary>
		public event EventHandler CompletedChanged
		{
			add { completedChanged += value; }
			remove { completedChanged -= value; }
		}

		/// <summary>
		/// Raised when the InError property changes
		/// </summary>
		public event EventHandler InErrorChanged
		{
			add { inErrorChanged += value; }
			remove { inErrorChanged -= value; }
		}

		/// <summary>
		/// Raised when the Category property changes
		/// </summary>
		public event EventHandler CategoryChanged
		{
			add { categoryChanged += value; }
			remove { categoryChanged -= value; }
		}

		/// <summary>
		/// Raised when a property of the item changes
		/// </summary>
		public event EventHandler PropertyChanged
		{
			add { propertyChanged += value; }
			remove { propertyChanged -= value; }
		}
		#endregion

		#region ISelectable Members

		///<summary>
		///    Whether or not the item is selected in the user interface. 
		///</summary>
		public bool Selected
		{
			get { return (getExecutableTaskItem()).Selected; }
			set { (getExecutableTaskItem()).Selected = value; }
		}

		/// <summary>
		/// Raised when the Selected property changes
		/// </summary>
		public event ItemEventHandler<ISelectable> SelectedChanged
		{
			add { selectedChanged += value; }
			remove { selectedChanged -= value; }
		}
		#endregion

		/// <summary>
		/// Just the pass through functionality.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			return getExecutableTaskItem().CompareTo(obj);
		}

		#region Internal Methods
		/// <summary>
		/// Detaches all event handlers, preferibly in a serializable compliant way.
		/// </summary>
		protected override void DetachEvents()
		{
			base.DetachEvents();

			// This clears only this wrapper's subscribers; the handlers attached to the executable
			// item stay in place.
			completedChanged = null;
			inErrorChanged = null;
			categoryChanged = null;
			propertyChanged = null;
			selectedChanged = null;
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// The item is cached once it has been found; until then every call retries the lookup. Its
		/// events are hooked only once.
		/// </summary>
		private ITaskItem getExecutableTaskItem()
		{
			if (executableTaskItem == null)
			{
				IExecutable executableObject = ServiceManager.ObjectBrowserService.GetObject(this.executableId) as IExecutable;
				if (executableObject != null)
				{
					executableTaskItem = executableObject.GetTaskItems()[taskItemId];
				}
			}

			if (!eventsSet && executableTaskItem != null)
			{
				executableTaskItem.CategoryChanged += executableTaskItem_CategoryChanged;
				executableTaskItem.CompletedChanged += executableTaskItem_CompletedChanged;
				executableTaskItem.InErrorChanged += executableTaskItem_InErrorChanged;
				executableTaskItem.PropertyChanged += executableTaskItem_PropertyChanged;
				executableTaskItem.SelectedChanged += executableTaskItem_SelectedChanged;

				eventsSet = true;
			}

			return executableTaskItem;
		}

		private void executableTaskItem_SelectedChanged(object sender, ItemEventArgs<ISelectable> e)
		{
			if (selectedChanged != null)
			{
				// The wrapper is forwarded as the item along with its index, which is -1 when it
				// is not in a collection.
				this.selectedChanged(this, new ItemEventArgs<ISelectable>(this, this.OwnerCollection != null ? this.OwnerCollection.IndexOf(this) : -1));
			}
		}

		/// <summary>
		/// The forwarders below raise with this wrapper as the sender.
		/// </summary>
		private void executableTaskItem_PropertyChanged(object sender, EventArgs e)
		{
			if (propertyChanged != null)
			{
				this.propertyChanged(this, e);
			}
		}

		private void executableTaskItem_InErrorChanged(object sender, EventArgs e)
		{
			if (inErrorChanged != null)
			{
				this.inErrorChanged(this, e);
			}
		}

		private void executableTaskItem_CompletedChanged(object sender, EventArgs e)
		{
			if (completedChanged != null)
			{
				this.completedChanged(this, e);
			}
		}

		private void executableTaskItem_CategoryChanged(object sender, EventArgs e)
		{
			if (categoryChanged != null)
			{
				this.categoryChanged(this, e);
			}
		}
		#endregion
	}
}
