using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Events;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Pks;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// An interface that defines all the functionality that an object needs in order to be usable
	/// by the Galrilin Phoenix framework.  Allows relationships, connections, renaming, change event reporting.
	/// </summary>
	public interface IObject : IModifiable, IDisposable, IAuditable, IHelpInfoProvider
	{
		#region Identification Properties

		/// <summary>
		/// Defines the unique Id for an object
		/// </summary>
		Guid Id { get; }

		/// <summary>
		/// Defines the programmatic name of the object.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Defines the human readable caption of the object. 
		/// This does not necessarily have to be unique
		/// </summary>
		string DisplayCaption { get; set; }

        /// <summary>
        /// Defines the human readable caption, qualified by its parent display caption, of the object. 
        /// </summary>
        string FullDisplayCaption { get; }


		/// <summary>
		/// Gets the full name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Gets the name of the object in reverse order, separated by slashes.
		/// </summary>
		string ReversePathName { get; }

		/// <summary>
		/// Defines the type of the object
		/// </summary>
		string ObjectType { get; }
		#endregion

		#region Parent and Child Relationship Code

		/// <summary>
		/// Defines the relationship between an object and its parent
		/// </summary>
		IObject Parent { get; set; }

		/// <summary>
		/// Returns the top level parent of an object
		/// </summary>
		/// <returns></returns>
		IObject GetTopParent();

		/// <summary>
		/// Defines the relative position of an object within a list of objects
		/// </summary>
		int Index { get; }

		/// <summary>
		/// Defines the relationship between an object and a collection of its children
		/// </summary>
		ChildObjectCollection Children { get; }

		/// <summary>
		/// Defines the relationship between an object and the objects it has a dependency on
		/// </summary>
		ObjectInfoCollection SourceObjects { get; }

		/// <summary>
		/// Defines the relationship between an object and the objects that have a dependency on it
		/// </summary>
		ObjectInfoCollection DependentObjects { get; }
		#endregion

		/// <summary>
		/// Loads all of the children of all the children of this parent.
		/// </summary>
		void LoadAllDescendents();

		/// <summary>
		/// Walks every descendant of this object. This differs from LoadAllDescendents in name
		/// only, so check the implementation before relying on any loading side effects.
		/// </summary>
		void LoopAllDescendents();

		/// <summary>
		/// Defines whether an object should be displayed in the object tree or not
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// Defines whether an object is currently preforming a task that would make it unusable by another objects
		/// </summary>
		bool IsBusy();

		/// <summary>
		/// Dertermines if an object can accurately return a boolean version of IsBusy().  Algorithms calling IsBusy() 
        /// must iterate through the children of this object after they do so to get all the information they need to
        /// determine whether an object is busy.
		/// </summary>
		/// <returns></returns>
		bool HasBusyDependents();

		/// <summary>
		/// Reports whether any child is busy. Callers that check IsBusy use this to decide whether
		/// the object as a whole can be used by other objects.
		/// </summary>
		bool HasBusyChildren();

		/// <summary>
		/// Records whether the child with the given id is busy, so that HasBusyChildren can answer
		/// without walking the tree. The same id should be reported again when its busy state ends,
		/// or the parent will stay busy.
		/// </summary>
		void TrackBusyChildren(Guid id, bool isBlocking);

		/// <summary>
		/// Defines whether an object is available to be selected by the user when creating galrilin applications
		/// </summary>
		bool IsAvailableForMapping { get; set; }

		/// <summary>
		/// Defines whether an object is read-only.  Once an object is set to read-only properties of the object
        /// can no longer be set and additional properties cannot be saved to the object.
		/// </summary>
		bool ReadOnly { get; set; }

		/// <summary>
		/// Defines the image index that will be used when displaying the object in the tree.
		/// </summary>
		int ImageIndex { get; }

		/// <summary>
		/// Counts all descendants below this object. The object itself is not counted.
		/// </summary>
		int GetDecendentCount();

		#region Capabilities

		/// <summary>
		/// Determines whether an object can be assigned to new parent
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		bool CanBeParentedTo(IObject obj);

		/// <summary>
		/// Testsd an object to see if it is allowed to destroy itself
		/// </summary>
		/// <returns></returns>
		bool CanBeDeleted();

		/// <summary>
		/// Tests an object to see if it is appropriate to change its DisplayCaption (Name).
		/// </summary>
		/// <returns></returns>
		bool CanBeRenamed();

		/// <summary>
		/// Tests an object to see if it is appropriate to change its Id.
		/// </summary>
		/// <returns></returns>
		bool CanBeRekeyed();

		/// <summary>
		/// Determines if an object is its parent's parent.
		/// </summary>
		/// <param name="objToTest"></param>
		/// <returns></returns>
		bool IsAncestor(IObject objToTest);

		#endregion

		/// <summary>
		/// Defines whether an object is currently in the process of being loaded from a repository
		/// </summary>
		bool IsLoadingFromRepository { get; set; }

		/// <summary>
		/// This property is only settable by the framework and is used to protect an object from 
		/// having his Display Caption, and other inappropriate data, edited while not on the screen
		/// in debug mode.
		/// </summary>
		bool IsBeingEditedOutside { get; set; }

		#region Copy/Move functions

		/// <summary>
		/// Creates a clone of the current IObject/ This clone's Parent is the parent of the object being copied.
		/// This method will not clone data that resides outside of this object (i.e. a dependent relationshop created by)
		/// an external adapter.
		/// </summary>
		/// <returns></returns>
		IObject Copy();

		/// <summary>
		/// Creates a clone of the current IObject/ This clone's Parent is the parent of the object being copied.
		/// </summary>
		/// <param name="isPartOfTemplate"></param>
		/// <returns></returns>
		IObject Copy(bool isPartOfTemplate);

		/// <summary>
		/// Creates a clone of the current IObject.  The clone's parent is the parent of the new parent.
		/// </summary>
		/// <param name="newParent"></param>
		/// <returns></returns>
		IObject Copy(IObject newParent);

		/// <summary>
		/// Gets whether this IObject is currently being moved.
		/// </summary>
		bool Moving { get; }

		/// <summary>
		/// Moves an IObject from one parent to another. This has the effect of removing it from the
		/// old parents child collection, and adding it to the new parents child collection.
		/// </summary>
		/// <param name="newParent"></param>
		void Move(IObject newParent);
		#endregion

		#region Children Index Sorting Methods

		/// <summary>
		/// When called, informs an IObject's parent that it's index has changed to the new value
		/// and internal sorting structures need to be chanted.
		/// </summary>
		/// <param name="oldIndex"></param>
		/// <param name="newIndex"></param>
		void ReorderChildren(int oldIndex, int newIndex);
		#endregion

		#region Save/Load

		/// <summary>
		/// Gets whether this object targets a particular <see cref="IRepository"/>
		/// </summary>
		bool InRepository { get; }

		/// <summary>
		/// Persists an object, including its children and dependents to the repository it is in.
		/// </summary>
		void Save();

		/// <summary>
		/// When an construct is deleted, it should be requested to release its objects from any external dependencies
		/// like the Resource Manager.
		/// </summary>
		void PrepareForDelete();

		/// <summary>
		/// This method loads in all an objects children, dependents, and sources, and then persists an object
		/// to its given repository.
		/// </summary>
		void FullSave();

		/// <summary>
		/// This does the same as FullSave, but allows the caller to not show and update a progress bar.
		/// </summary>
		/// <param name="showProgressBar"></param>
		/// <param name="createRecentMenu"></param>
		void FullSave(bool showProgressBar, bool createRecentMenu = true);

		/// <summary>
		/// OnDeserialization does not always get called when the DeserializationComplete method on the
		/// DiagramManager is run, so in constructs that rely on events being wired at DeserializationComplete,
		/// we need to take note if OnDeserialization() was called or not.
		/// </summary>
		bool DeserializationCompleteCalled { get; }

		/// <summary>
		/// Tells the IObject that its OnDeserialization has been called completely and it can begin wiring events
		/// and performing other initialization tasks.
		/// </summary>
		void DeserializationComplete();

		/// <summary>
		/// Tells an IObject that a copy from another IObject has completed.
		/// </summary>
		/// <param name="sourceObject"></param>
		/// <param name="isPartOfTemplate"></param>
		void CopyComplete(IObject sourceObject, bool isPartOfTemplate);
		#endregion

		/// <summary>
		/// Gets a copy of this object's parent from a source object - used in copying
		/// </summary>
		/// <param name="sourceObject"></param>
		/// <param name="isPartOfTemplate"></param>

		void ReparentCompleteAfterCopy(IObject sourceObject, bool isPartOfTemplate);

		/// <summary>
		/// Removes an instance of an object from its source and dependent object collections. This method is used after
		/// a copy a paste completes to remove the instance of the source IObject.
		/// </summary>
		void RemoveFromSourceAndDependents();

		/// <summary>
		/// Gets the menu for any a particular object-- used in the Phoenix ObjectExplorer.
		/// </summary>
		/// <returns></returns>
		IMenu GetObjectMenu();

		/// <summary>
        /// Gets the <see cref="IRepository"/> from which this object originated.  This is not a setter
        /// because the repository that this object came from can never be changed.
		/// </summary>
		IRepository Repository { get; }

		/// <summary>
		/// Reloads or redraws the object's current state. Listeners can subscribe to the Refreshed
		/// event for notice when this happens.
		/// </summary>
		void Refresh();

		/// <summary>
		/// Gets an object's owner's id-- typically this is the id of the user who owns the object.
		/// </summary>
		Guid OwnerId { get; set; }
		
		/// <summary>
		/// True when the object was brought up to a newer format, for example through
		/// UpdateToLatestFormat, after it was last saved.
		/// </summary>
		bool Upgraded { get; }

		#region Debug Status Properties
		/// <summary>
        /// Gets the entire collection of information that describes an object.  This property is a keyed collection
        /// of values that can be added to as much as the developer needs to.
		/// </summary>
        ModifiableStringDictionary ObjectInformation { get; }

		/// <summary>
		/// Version infromation-- the ObjectTypeVersion of the tool
		/// </summary>
		int ObjectTypeVersion { get; }

		/// <summary>
		/// Version infromation-- the ObjectTypeVersion of the object the last time it was saved
		/// </summary>
		int LastSavedObjectTypeVersion { get; }

		/// <summary>
		/// Sets LastSavedObjectTypeVersion to the current ObjectTypeVersion. Call it as part of a
		/// save, so that later loads can tell whether the object needs upgrading.
		/// </summary>
		void UpdateLastSavedObjectTypeVersion();

		/// <summary>
		/// The version of the object as it exists in the current repository 
        /// (the number of times the object has been saved).
		/// </summary>
		int Version { get; }

		/// <summary>
		/// The version of the application at the time the object was created
		/// </summary>
		Version ApplicationCreationVersion { get; }

		/// <summary>
		/// The version of the application when it was last saved
		/// </summary>
		Version ApplicationSaveVersion { get; }

		/// <summary>
		/// The version of the application when it was last executed
		/// </summary>
		Version ApplicationLastExecVersion { get; }
		#endregion

		/// <summary>
		/// Gets an object identifier from the current object.
		/// </summary>
		/// <returns></returns>
		ObjectIdentifier GetObjectIdentifier();

		/// <summary>
		/// Retruns an object identifier from the current object without retrieving its object type version.
		/// </summary>
		/// <returns></returns>
		ObjectIdentifier GetObjectIdentifierWithoutVersion();

		#region Object collection methods
		/// <summary>
        /// Gets an object's decendents where typeToReturn describes the <see cref="System.Type"/> of the objects to return. 
        /// An example: a collection of SegmentDrivers for a SimulationResult.
		/// </summary>
		/// <param name="typeToReturn"></param>
		/// <returns></returns>
		IObject[] GetDescendentObjects(Type typeToReturn);

		/// <summary>
		/// Determines if an object is somewhere in the parent heirarachy of current oject.
		/// </summary>
		/// <param name="ancestor"></param>
		/// <returns></returns>
		bool IsDescendentOf(IObject ancestor);

		/// <summary>
		/// Determines if an object is somewhere in the parent hierarchy of the current object.
		/// </summary>
		/// <param name="ancestorType"></param>
		/// <returns></returns>
		bool IsDescendentOf(Type ancestorType);
		#endregion

		/// <summary>
        /// Determines if the object is available to be displayed in the object explorer based on some
        /// sort of special business logic rather than just whether the object is visible or not.
		/// </summary>
		bool IsDisplableInObjectTree { get; }

		/// <summary>
		/// An object's description that can be filled in by the user or by the tool.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// The time the object was first created.
		/// </summary>
		DateTime CreatedDateTime { get; }

		/// <summary>
		/// The time the object's data last changed. It is set apart from saving, so it can be later
		/// than LastSavedTime while Modified is true.
		/// </summary>
		DateTime LastModifiedDateTime { get; }

		/// <summary>
		/// The time the object was last written to its repository.
		/// </summary>
		DateTime LastSavedTime { get; }

		/// <summary>
        /// Gets a value indicating whether this <see cref="IObject"/> is disposed
		/// </summary>
		/// <value><c>true</c> if disposed; otherwise, <c>false</c>.</value>
		bool Disposed { get; }

		/// <summary>
		/// Determines if an object has been saved or not.
		/// </summary>
		bool IsNew { get; }

		/// <summary>
		/// Use this to determine if an object is in the process of getting deleted, don't rely on hooking
        /// up to the Disposed event as some objects' children don't create disposal events
		/// </summary>
		bool IsDeleting { get; set; }

		/// <summary>
		/// When an object is asked to be deleted, its parent should first check to see if it is in the process of
		/// being deleted.
		/// </summary>
		bool IsParentDeleting { get; }

		/// <summary>
		/// Determines if an object is a library item or not.
		/// </summary>
		bool IsLibraryItem { get; }

		/// <summary>
		/// Gets the library folder where this object goes when it is treated as a library item.
		/// </summary>
		IObject GetDefaultLibaryFolder();

		/// <summary>
        /// This method is used by each save operation that is customzied in such a way that it bypasses the
        /// normal IObject.Save()-controlled saved operation to allow an IObject to declare that the save operation
        /// has been executed and resets any state that needs to be reset.
		/// </summary>
		void CompleteSaveOperation();

        /// <summary>
        /// The purpose of this property is to store the serialized state of a given object so rekey can change the ids in
        /// the serialized data.  This way, the id on the object and the id in the state can be changed at the same time.
        /// This has to be as object property and not an IObjectStateManager property because it is usually an inner class of the
        /// state manager that wants to store the serialized state, and inner classes can't easily access properties of their parent.
        /// </summary>
        object InternalSerializedData { get; set; }

		/// <summary>
		/// Collects the ids that a rekey must leave unchanged when this object is part of the given
		/// top-level copy. Objects that also implement IAdditionalRekeyInformationProvider add
		/// their own keys to ignore, beyond children, sources and dependents.
		/// </summary>
		List<Guid> GetAllIdsToIgnoreDuringRekey(IObject topLevelCopiedObject);

		/// <summary>
        /// Most objects only have children/sources/dependents, but some objects will have other internal ids that
        /// need to be serialized and reassigned ids during rekey.
		/// </summary>
        /// <returns>All properties on this object that are potentially serializable and contain an id.</returns>
        IList<MemberInfo> GetNonSerializedMembersToRekey();

		/// <summary>
		/// Tells an object that it's id has been changed due to a rekey.  This will be called for ALL objects whose
        /// ids have been changed, including the object that is being rekeyed itself.
		/// </summary>
		/// <param name="oldId"></param>
		void RekeyComplete(Guid oldId);

		/// <summary>
        /// In instances where we cannot get at an object from outside, we can ask it to tell us what values caused its diagnostic
        /// state to become what it is.
		/// </summary>
		/// <returns></returns>
		string GetDebugInformation();

		#region [Linked Object Proxy Methods and Properties]

		/// <summary>
		/// An IObjectSource is typically an IExternalFileSource or an IFileSource-- an object that can "isolate" an
		/// IObject from its object Repository.
		/// </summary>
		IObjectSource ExternalSource { get; set; }

		/// <summary>
		/// The object's current status. While SuspendStatusEvents is true, setting it does not
		/// raise StatusChanged.
		/// </summary>
		ObjectStatusType Status { get; set; }

		/// <summary>
		/// Should the Status be updated when the object is deserialized.
		/// </summary>
		bool ForceStatusUpdateDuringDeserialization { get; set;  }

		/// <summary>
		/// Determines if this is a result object, e.g. an object that the result editor can display, or not.
		/// </summary>
		bool IsResultObject { get; }

		/// <summary>
		/// This must be serializable; a dictionary to hold any key current state information.
		/// </summary>
		Dictionary<string, object> ViewState { get; }
		#endregion

		#region Events
		/// <summary>
		/// Raised when Status changes, except while SuspendStatusEvents is true.
		/// </summary>
		event ObjectEventHandler StatusChanged;

		/// <summary>
		/// Raised after Refresh completes.
		/// </summary>
		event EventHandler Refreshed;
		
		/// <summary>
		/// Raised when the object's state, as handled by its StateManager, changes.
		/// </summary>
		event ObjectEventHandler StateChanged;

		/// <summary>
		/// Raised when ReadOnly changes. Once it is set, properties may no longer be set and
		/// nothing more may be saved to the object.
		/// </summary>
		event EventHandler<ObjectEventArgs> ReadOnlyChanged;

		/// <summary>
		/// Raised when the programmatic Name changes. Any IChildObjectIndex that holds the old name
		/// should be updated through RenameChildEntry.
		/// </summary>
		event NameChangedEventHandler NameChanged;

		/// <summary>
		/// Raised when DisplayCaption changes. The handler receives both the old and the new
		/// caption.
		/// </summary>
		event NameChangedEventHandler DisplayCaptionChanged;

		/// <summary>
		/// Raised when Visible changes, so that the object tree can show or hide the object.
		/// </summary>
		event EventHandler VisibleChanged;

		/// <summary>
		/// Raised before disposal begins. Some children never raise disposal events, so use
		/// IsDeleting to detect a deletion.
		/// </summary>
		event EventHandler ObjectDisposing;

		/// <summary>
		/// Raised after disposal ends, once Disposed is true.
		/// </summary>
		event EventHandler ObjectDisposed;

		/// <summary>
		/// Raised when ObjectInformation or any other extra descriptive data changes.
		/// </summary>
		event EventHandler AdditionalInformationChanged;
		#endregion

		/// <summary>
		/// Raises AdditionalInformationChanged on request, for code that changes the extra
		/// information without going through a setter that raises it.
		/// </summary>
		void FireAdditionalInformationChangedEvent();

		/// <summary>
		/// When set to true, no status events will be fired
		/// </summary>
		bool SuspendStatusEvents { get; set; }


		#region Audit Helper Methods
		/// <summary>
        /// Manually adds an <see cref="AuditEntry"/> that is not shown to the user to the audit trail currently attached
        /// to an IObject, or adds an audit entry to the status bar that the user can see.
		/// </summary>
		/// <param name="information"></param>
		/// <param name="entryType"></param>
		void AddGeneralAuditEntry(string information, string entryType);
		#endregion

		/// <summary>
		/// The control used to display this object.
		/// </summary>
		Control DisplayControl { get; set; }

		/// <summary>
		/// The PKS settings attached to this object.
		/// </summary>
		IPksSettings PksSettings { get; set; }

		/// <summary>
		/// Brings the object up to the latest format.
		/// </summary>
		/// <returns></returns>
		IObject UpdateToLatestFormat();

		/// <summary>
		/// The manager that handles this object's state.
		/// </summary>
		IObjectStateManager StateManager { get; }
	}
}
