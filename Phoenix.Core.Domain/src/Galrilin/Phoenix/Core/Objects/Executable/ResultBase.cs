/*
 * Abstract base for one result of an executable: it holds the result's name, description, display
 * text, type, published state, group and flags, and raises change events when they change. Each
 * setter that changes a value calls setModified, which flips a non-serialized flag, runs the
 * OnModifiedChanged hook and raises ModifiedChanged. The actual result object is stored by
 * subclasses through GetResultObject and SetResultObject, unless a GetResultObjectCallback is
 * assigned, which takes over reads. The owning executable is found through the result id built by
 * the abstract CreateResultId and cached until that id points elsewhere. Changes to the
 * dependent-parameter collection go through hooks, raise DependentParametersChanged and mark the
 * result modified.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Localization;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Executable.Auditing;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	[Serializable]
	public abstract class ResultBase : SerializableObject, IResult
	{
		/// <summary>
		/// Per-instance Guid created in initialize and combined with the executable id by
		/// CreateResultId.
		/// </summary>
		private Guid id;
		private IResultId resultId;
		private Galrilin.Phoenix.Core.Types.ResourceString name = Galrilin.Phoenix.Core.Types.ResourceString.Empty;
		private Galrilin.Phoenix.Core.Types.ResourceString description = Galrilin.Phoenix.Core.Types.ResourceString.Empty;
		/// <summary>
		/// Empty means "no explicit display text", in which case GetDisplayText falls back to name.
		/// </summary>
		private string displayText = string.Empty;
		private GenericCollection<IParameterId> dependentParameters;
		private string resultType = string.Empty;
		private ResultPublishedState publishedState;
		[DoNotRekey]
		private ResultGroup resultGroup;
		private bool isPrimaryResult = false;
		private bool isVisible = true;

		/// <summary>
		/// The backing events are non-serialized, so subscribers are not persisted; the public
		/// event accessors below only forward to these fields.
		/// </summary>
		[field: NonSerialized]
		private event EventHandler resultObjectChanged;
		[field: NonSerialized]
		private event ModifiedChangedEventHandler modifiedChanged;
		[field: NonSerialized]
		private event EventHandler displayTextChanged;
		[field: NonSerialized]
		private event EventHandler dependentParametersChanged;
		[field: NonSerialized]
		private event EventHandler<ObjectChangedEventArgs<ResultPublishedState>> publishedStateChanged;

		#region Constructor

		/// <summary>
		/// Chains to the Guid overload with Guid.Empty as the executable id.
		/// </summary>
		public ResultBase(ResourceString name)
			: this(name, Guid.Empty)
		{
		}

		public ResultBase(ResourceString name, Guid executableId)
		{
			initialize(name, executableId);
		}

		public ResultBase(ResourceString name, IExecutable executable)
		{
			// A null executable gives Guid.Empty, the same as the name-only constructor.
			var executableId = executable != null ? executable.Id : Guid.Empty;
			initialize(name, executableId);
		}


		/// <summary>
		/// Initializes a new instance of the class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the class being deserialized.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
		protected ResultBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}


		#endregion Constructor

		public virtual Galrilin.Phoenix.Core.Types.ResourceString Name
		{
			get
			{
				return name;
			}
			set
			{
				if (name != value)
				{
					name = value;
					// DisplayTextChanged is raised only while displayText is empty, because only
					// then does the visible text come from the name.
					if (displayTextChanged != null && displayText == string.Empty)
					{
						displayTextChanged(this, EventArgs.Empty);
					}
					setModified(true);
				}
			}
		}

		
		/// <summary>
		/// The name of a result in reversed order.	For example, Analysis.Prepare.Table.
		/// </summary>
		public virtual string ReversePathName
		{
			get
			{
				List<string> reversePath = new List<string>();

				// Walks up from the executable, not from this result, so the executable's caption
				// comes first and its ancestors follow; e.g. executable "Table" whose parent is
				// "Prepare", whose parent is "Analysis", gives "Table.Prepare.Analysis". With no
				// executable the result is an empty string.
				for (IObject parent = Executable; parent != null; parent = parent.Parent)
				{
					reversePath.Add((string)parent.DisplayCaption);
				}

				return string.Join(".", reversePath.ToArray());
			}
		}

		public virtual Galrilin.Phoenix.Core.Types.ResourceString Description
		{
			get
			{
				return description;
			}
			set
			{
				if (value != description)
				{
					description = value;
					setModified(true);
				}
			}
		}

		public IResultId ResultId
		{
			get
			{
				// Yields null when the id does not implement IResultId.
				return Id as IResultId;
			}
		}

		public virtual string DisplayText
		{
			get
			{
				return GetDisplayText(displayText);
			}
			set
			{
				setDisplayText(value, false);
			}
		}

		public virtual string ResultType
		{
			get
			{
				return resultType;
			}
			set
			{
				if (resultType != value)
				{
					resultType = value;
					setModified(true);
				}
			}
		}

		public object ResultObject
		{
			get
			{
				// Reads go through getActualResultObject, so an assigned callback wins over the
				// subclass store.
				return getActualResultObject();
			}
			set
			{
				object oldObject = getActualResultObject();
				// Compared by reference; assigning the current object again does nothing.
				if (value != oldObject)
				{
					IObject oldObj = oldObject as IObject;
					// An old read-only object that lives under the executable is made writable
					// before it is replaced.
					if (oldObj != null && oldObj.ReadOnly && generatedResult(oldObj))
					{
						oldObj.ReadOnly = false;
					}

					// Renaming, locking, the event and the modified flag happen only when the
					// subclass reports that the value was taken.
					if (SetResultObject(value))
					{
						// Change name/displaycaption of content.
						IObject newObject = value as IObject;
						if (newObject != null)
						{
							ObjectUtils.SetObjectDisplayCaptionAndName(newObject, (string)Name);
							if (newObject.ReadOnly == false)
							{
								newObject.ReadOnly = true;
							}
						}

						if (resultObjectChanged != null)
						{
							resultObjectChanged(this, EventArgs.Empty);
						}

						setModified(true);
					}
				}
			}
		}

		private bool generatedResult(IObject oldObject)
		{
			// True when the object sits anywhere beneath the owning executable.
			if (oldObject.IsDescendentOf(Executable))
			{
				return true;
			}

			return false;
		}

		public void ClearResult()
		{
			// Goes through the ResultObject setter, so the old object is unlocked and the change
			// events fire.
			ResultObject = null;
		}

		[NonSerialized]
		private IExecutable executable = null;
		public IExecutable Executable
		{
			get
			{
				if (null != resultId)
				{
					// The cached executable is dropped when its id no longer matches the id stored
					// in resultId, so a re-pointed result id resolves afresh.
					if (executable != null && executable.Id != resultId.ExecutableId)
					{
						executable = null;
					}

					if (executable == null)
					{
						executable = resultId.GetExecutable();
					}
				}
				else
				{
					// Without a result id the cache is cleared and null is returned.
					executable = null;
				}

				return executable;
			}
		}

		public bool Locked
		{
			get
			{
				// Reports false when no executable can be resolved.
				return Executable?.IsBusy() ?? false;
			}
		}

		public bool IsLinkedResult
		{
			get
			{
				return false;
			}
		}

		public GenericCollection<IParameterId> DependentParameters
		{
			get
			{
				// Callers change the collection directly; the handlers attached in
				// addDependentParameterEvents react to each change.
				return dependentParameters;
			}
		}

		/// <summary>
		/// Raised after the dependent parameters change.
		/// </summary>
		public event EventHandler DependentParametersChanged
		{
			add
			{
				dependentParametersChanged += value;
			}
			remove
			{
				dependentParametersChanged -= value;
			}
		}

		public ResultPublishedState PublishedState
		{
			get
			{
				return publishedState;
			}
			set
			{
				if (value != publishedState)
				{
					ResultPublishedState oldState = publishedState;
					publishedState = value;
					// Publishing side effects are applied before subscribers see the event, which
					// carries both the old and new state.
					ObjectUtils.HandlePublishingAffects(publishedState, this);

					if (publishedStateChanged != null)
					{
						publishedStateChanged(this, new ObjectChangedEventArgs<ResultPublishedState>(oldState, publishedState));
					}
				}
			}
		}

		/// <summary>
		/// Raised after the published state changes.
		/// </summary>
		public event EventHandler<ObjectChangedEventArgs<ResultPublishedState>> PublishedStateChanged
		{
			add
			{
				publishedStateChanged += value;
			}
			remove
			{
				publishedStateChanged -= value;
			}
		}

		public bool IsVisibleInParentWorkflow
		{
			get
			{
				bool result;

				// NotSet counts as visible, Inherited throws because it is reserved for workflows,
				// and otherwise only Published is visible.
				if (publishedState == ResultPublishedState.NotSet)
				{
					result = true;
				}
				else if (publishedState == ResultPublishedState.Inherited)
				{
					throw new LocalizableException(ResourceStringHelper.GetExecutableResourceString("inherited.result.not.allowed.for.non.workflow"));
				}
				else
				{
					result = (publishedState == ResultPublishedState.Published);
				}

				return result;
			}
		}

		public bool IsPrimaryResult
		{
			get
			{
				return isPrimaryResult;
			}
			set
			{
				if (value != isPrimaryResult)
				{
					isPrimaryResult = value;
					setModified(true);
				}
			}
		}

		public ResultGroup ResultGroup
		{
			get
			{
				return resultGroup;
			}
			set
			{
				if (resultGroup != value)
				{
					resultGroup = value;
					setModified(true);
				}
			}
		}

		public virtual bool SupportsCopyTo
		{
			get
			{
				return false;
			}
		}

		public virtual Galrilin.Phoenix.Core.Types.ResourceString CopyToCaption
		{
			get
			{
				return ResourceStringHelper.GetExecutableResourceString("result.copy.to.default.caption");
			}
		}

		public virtual void CopyToLibrary()
		{
		}

		/// <summary>
		/// Copies any audit data associated with the Execution.
		/// </summary>
		protected virtual void CopyAuditInformation(IObject resultObject)
		{
			if (Executable != null)
			{
				// Each entry is added with false as the second argument; the cast throws
				// InvalidCastException if resultObject does not implement IAuditable.
				foreach (IAuditEntry entry in Executable.AuditEntries)
				{
					((IAuditable)resultObject).AddAuditEntry(entry, false);
				}
			}
		}


		// IIdentifiable.
		public IExecutableComponentId Id
		{
			get
			{
				return resultId;
			}
		}

		#region IListItemSupport Members

		public virtual Galrilin.Phoenix.Core.Types.ResourceString Caption
		{
			get
			{
				// Same text as DisplayText, but wrapped as a literal resource string.
				return Galrilin.Phoenix.Core.Types.ResourceString.FromLiteral(GetDisplayText(displayText));
			}
			set
			{
				// Unlike the DisplayText setter, this path writes an audit entry for the rename.
				setDisplayText((string)value, true);
			}
		}

		/// <summary>
		/// Returns whether a result object has been set yet.
		/// </summary>
		/// <returns>True if a result object has been set, otherwise false.</returns>
		public bool IsResultSet()
		{
			return getActualResultObject() != null;
		}

		/// <summary>
		/// Raised after the display text changes.
		/// </summary>
		public event EventHandler DisplayTextChanged
		{
			add
			{
				displayTextChanged += value;
			}
			remove
			{
				displayTextChanged -= value;
			}
		}

		public int ImageIndex
		{
			get
			{
				int imageIndex;
				// The subclass supplies one image index for a set result and another for an unset
				// one.
				if (IsResultSet())
				{
					imageIndex = GetResultSetImageIndex();
				}
				else
				{
					imageIndex = GetResultNotSetImageIndex();
				}

				return imageIndex;
			}
		}

		public bool RequiresUserAction
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Whether this component is visible like it would be in the object browser.  Certain components like scenarios may not be visible in the
		/// object browser.
		/// </summary>
		public virtual bool Visible
		{
			get
			{
				return isVisible;
			}
			set
			{
				if (value != isVisible)
				{
					isVisible = value;
					setModified(true);
				}
			}
		}
		#endregion

		#region IModifiable Members

		[NonSerialized]
		private bool modified = false;
		public bool Modified
		{
			get
			{
				return modified;
			}
			set
			{
				setModified(value);
			}
		}

		/// <summary>
		/// Raised after the value of the Modified property changes.
		/// </summary>
		public event ModifiedChangedEventHandler ModifiedChanged
		{
			add
			{
				modifiedChanged += value;
			}
			remove
			{
				modifiedChanged -= value;
			}
		}

		#endregion

		#region Serialization/Rekeying

		public override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);
			// Recreates the collection when none was restored, then subscribes to its events
			// again, as the constructors do.
			if (dependentParameters == null)
			{
				dependentParameters = CreateDependentParameterList();
			}
			addDependentParameterEvents();
		}

		#endregion

		#region Private Implementation

		private void setModified(bool value)
		{
			// A no-op when the value is unchanged; the subclass hook runs before external
			// subscribers are notified.
			if (value != modified)
			{
				modified = value;
				OnModifiedChanged();
				if (modifiedChanged != null)
				{
					modifiedChanged(this, new ModifiedChangedEventArgs(this));
				}
			}
		}

		private void setDisplayText(string value, bool doAudit)
		{
			if (value != displayText)
			{
				// Captured before assignment so the audit entry records the text that was visible
				// before the change.
				string oldName = GetDisplayText(displayText);

				if (value == null)
				{
					// Null is stored as empty, which makes GetDisplayText fall back to the name.
					value = string.Empty;
				}
				displayText = value;

				if (displayTextChanged != null)
				{
					displayTextChanged(this, EventArgs.Empty);
				}

				setModified(true);

				// Auditing needs both the Caption path and a resolvable executable; otherwise the
				// rename is silent.
				if (doAudit && Executable != null)
				{
					ExecutableResultNameChangedAuditEntry auditEntry = 
						new ExecutableResultNameChangedAuditEntry(Executable.Id, oldName, GetDisplayText(displayText));
					((IAuditable)Executable).AddAuditEntry(auditEntry);
				}
			}
		}

		private void initialize(ResourceString name, Guid executableId)
		{
			this.name = name;
			id = Guid.NewGuid();
			// The collection and its handlers exist before CreateResultId runs, so subclass code
			// reached from it can use DependentParameters.
			dependentParameters = CreateDependentParameterList();
			addDependentParameterEvents();
			// Runs inside the base constructor, so a subclass override sees its field initializers
			// applied but not its own constructor body.
			resultId = CreateResultId(id, executableId);
		}

		private void addDependentParameterEvents()
		{
			dependentParameters.Added += new ItemEventHandler<IParameterId>(dependentParameters_Added);
			dependentParameters.Removed += new ItemEventHandler<IParameterId>(dependentParameters_Removed);
			dependentParameters.Replaced += new ItemReplacedEventHandler<IParameterId>(dependentParameters_Replaced);
			dependentParameters.Cleared += new CollectionClearedEventHandler<IParameterId>(dependentParameters_Cleared);
		}

		private void dependentParameters_Added(object sender, ItemEventArgs<IParameterId> e)
		{
			OnDependentParameterAdded(e);
			if (dependentParametersChanged != null)
			{
				dependentParametersChanged(this, EventArgs.Empty);
			}
			setModified(true);
		}

		private void dependentParameters_Removed(object sender, ItemEventArgs<IParameterId> e)
		{
			OnDependentParameterRemoved(e);
			if (dependentParametersChanged != null)
			{
				dependentParametersChanged(this, EventArgs.Empty);
			}
			setModified(true);
		}

		private void dependentParameters_Replaced(object sender, ItemReplacedEventArgs<IParameterId> e)
		{
			OnDependentParameterReplaced(e);
			if (dependentParametersChanged != null)
			{
				dependentParametersChanged(this, EventArgs.Empty);
			}
			setModified(true);
		}

		private void dependentParameters_Cleared(object sender, CollectionClearedEventArgs<IParameterId> e)
		{
			OnDependentParametersCleared(e);
			if (dependentParametersChanged != null)
			{
				dependentParametersChanged(this, EventArgs.Empty);
			}
			setModified(true);
		}

		#endregion

		#region Event Helpers

		[NonSerialized]
		private GetResultObjectCallback getResultObjectCallback;
		public GetResultObjectCallback GetResultObjectCallback
		{
			get
			{
				return getResultObjectCallback;
			}
			set
			{
				getResultObjectCallback = value;
			}
		}

		/// <summary>
		/// An assigned callback fully replaces GetResultObject for reads; writes still go through
		/// SetResultObject.
		/// </summary>
		private object getActualResultObject()
		{
			object result = null;

			if (getResultObjectCallback != null)
			{
				result = getResultObjectCallback();
			}
			else
			{
				result = GetResultObject();
			}

			return result;
		}

		abstract protected IResultId CreateResultId(Guid id, Guid executableId);
		
		protected void DetachResultObject()
		{
			IObject result = ResultObject as IObject;

			if (result != null)
			{
				// Only unparents the object when its parent is the executable's result folder;
				// objects placed elsewhere are left in place.
				ResultFolderObject resultFolder = ResultId.GetExecutable().ResultFolder;
				if (result.Parent == resultFolder)
				{
					result.Parent = null;
					result.OwnerId = Guid.Empty;
				}
			}
		}

		protected void AttachResultObject(IObject objectToAdd)
		{
			if (objectToAdd != null)
			{
				ResultFolderObject result = resultId.GetExecutable().ResultFolder;
				// The object is renamed relative to the result folder before it is moved there.
				ObjectUtils.SetObjectDisplayCaptionAndName(objectToAdd, objectToAdd.Name, result);

				// An object that already has a parent is moved through the object browser service;
				// an orphan gets its owner and parent set directly.
				if (objectToAdd.Parent != null)
				{
					ServiceManager.ObjectBrowserService.MoveObject(objectToAdd, result);
				}
				else
				{
					objectToAdd.OwnerId = result.Id;
					objectToAdd.Parent = result;
				}

				// Attached results are always left read-only.
				objectToAdd.ReadOnly = true;
			}
		}

		protected virtual GenericCollection<IParameterId> CreateDependentParameterList()
		{
			return new GenericCollection<IParameterId>();
		}

		protected virtual void OnModifiedChanged()
		{
		}

		protected virtual string GetDisplayText(string displayText)
		{
			string result = string.Empty;

			// Exact comparison with the empty string: an empty override yields the name, any other
			// text is returned unchanged.
			if (displayText == string.Empty)
			{
				result = (string)name;
			}
			else
			{
				result = displayText;
			}

			return result;
		}

		abstract protected object GetResultObject();

		abstract protected bool SetResultObject(object value);

		protected virtual void OnDependentParameterAdded(ItemEventArgs<IParameterId> e)
		{
		}

		protected virtual void OnDependentParameterRemoved(ItemEventArgs<IParameterId> e)
		{
		}

		protected virtual void OnDependentParameterReplaced(ItemReplacedEventArgs<IParameterId> e)
		{
		}

		protected virtual void OnDependentParametersCleared(CollectionClearedEventArgs<IParameterId> e)
		{
		}

		abstract protected int GetResultSetImageIndex();

		abstract protected int GetResultNotSetImageIndex();

		protected void NotifyOfResultObjectChanged()
		{
			if (resultObjectChanged != null)
			{
				resultObjectChanged(this, EventArgs.Empty);
			}
		}

		public long HelpTopicId
		{
			get
			{
				// Falls back to the default help id when no executable can be resolved;
				// HelpFileName below likewise falls back to an empty string.
				long helpId = ObjectBase.DefaultHelpId;

				if (Executable != null)
				{
					helpId = Executable.HelpTopicId;
				}

				return helpId;
			}
		}

		public string HelpFileName
		{
			get
			{
				string helpFileName = string.Empty;

				if (Executable != null)
				{
					helpFileName = Executable.HelpFileName;
				}

				return helpFileName;
			}
		}

		/// <summary>
		/// Raised after the result object changes.
		/// </summary>
		public event EventHandler ResultObjectChanged
		{
			add
			{
				resultObjectChanged += value;
			}
			remove
			{
				resultObjectChanged -= value;
			}
		}

		#endregion

		#region ObjectBase Overrides

		/// <summary>
		/// Detaches all event handlers on the object but doesn't deactivate the object
		/// </summary>
		/// <remarks>
		/// This is intended to clean up event subscriptions that fall outside the scope of the Deactivate/PreDeactivate calls since those calls
		/// are defined for events that the Object Core doesn't control.
		/// </remarks>
		protected override void DetachEvents()
		{
			base.DetachEvents();

			// Clears every subscriber list kept by this class after the base class has detached
			// its own.
			this.resultObjectChanged = null;
			this.modifiedChanged = null;
			this.displayTextChanged = null;
			this.dependentParametersChanged = null;
			this.publishedStateChanged = null;
		}

		/// <summary>
		/// Performs the derived-class-specific cleanup when an object is disposed.  Like all well-written Dispose functions, it is OK to call this method multiple times; subsequent
		/// calls are ingnored.
		/// </summary>
		/// <param name="disposing">true if the Dispose() method is explicitly called; false if the Dispose() method is being called as a result of GC finalization</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// The result id and dependent-parameter collection are disposed here, and the
			// collection is also cleared, so a result cannot be reused after disposal.
			if (resultId != null) { resultId.Dispose(); }
			if (dependentParameters != null) { dependentParameters.Dispose(); dependentParameters.Clear(); }

			// Drops references to the name, description, cached executable and group.
			description = null;
			executable = null;
			name = null;
			resultGroup = null;
		}

		#endregion
	}
}
