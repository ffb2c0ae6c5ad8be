using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Objects.Auditing;

/// <summary>
/// Object that keeps a log of changes; entries are added through AddAuditEntry and the log is
/// exposed in both enumerable and read-only form.
/// </summary>
public interface IAuditable : IModifiable
{
	/// <summary>
	/// Gets IEnumerate of type IAuditEntry containing each entry of objects caption, description, entry date
	/// and user involved in modifying log
	/// </summary>
	IEnumerable<IAuditEntry> AuditEntries
	{
		get;
	}

	/// <summary>
	/// Gets ReadOnlyCollection of type IAuditEntry on object's AuditEntry collection
	/// </summary>
	ReadOnlyCollection<IAuditEntry> ReadOnlyAuditEntries
	{
		get;
	}

	/// <summary>
	/// Gets or sets value indicating whether or not auditing is enabled for IAuditable object.
	/// </summary>
	bool AuditingEnabled
	{
		// Turns auditing on or off for good, while SuspendAuditing and ResumeAuditing pause it for
		// a bounded stretch.
		get;
		set;
	}

	/// <summary>
	/// Gets value indicating whether or not auditing is suspended for IAuditable object.
	/// </summary>
	/// <value>
	///   <c>true</c> if this instance is auditing suspended; otherwise, <c>false</c>.
	/// </value>
	bool IsAuditingSuspended
	{
		// Suspend calls nest, so this stays true until every SuspendAuditing has a matching
		// ResumeAuditing, or a forced resume is made.
		get;
	}

	/// <summary>
	/// Suspends the auditing of object.
	/// This and ResumeAuditing should be used within try-finally block to make sure that auditing will be resumed.
	/// </summary>
	void SuspendAuditing();

	/// <summary>
	/// Restores auditing for object if there are no more nested suspend calls.
	/// </summary>
	void ResumeAuditing();

	/// <summary>
	/// Restores auditing for object anway.
	/// </summary>
	void ResumeAuditing(bool force);

	/// <summary>
	/// Event indicating that an audit entry was added to the collection.
	/// </summary>
	event EventHandler<AuditEntryEventArgs> AuditEntryAdded;

	/// <summary>
	/// Add an entry to an object's audit log.
	/// </summary>
	void AddAuditEntry(IAuditEntry entry);

	/// <summary>
	/// Add an entry to an object's audit log, and optionally update the object's name based upon
	/// the passed in entry.
	/// </summary>
	/// <param name="entry">The entry to add to the object's audit log.</param>
	/// <param name="updateName">Flag indicating whether the object's name should be updated based on the entry.</param>
	void AddAuditEntry(IAuditEntry entry, bool updateName);

	/// <summary>
	/// Clear all entries in an object's audit log.
	/// </summary>
	void ClearAuditEntries();

	/// <summary>
	/// Gets or sets a flag to indicate whether the audit log should be cleared when the object is deserialized. 
	/// </summary>
	/// <remarks>
	/// 
	/// IPhxObject N/A
	/// 
	/// Some IAuditable objects can exist in a nominal state (not-in-use) and only be activated (put into use) later
	/// by the creation of a duplicate. An example of this would be the report objects (IWordProcessor  and IPresentation)
	/// that are provided with each report definition. These objects are only fully utilized when they are duplicated into
	/// individual IReport objects.
	/// 
	/// When the Project is saved, each of the IReport objects contained in the report definition collection are serialized, 
	/// carrying along the objects utilized by the IReport objects, which include the IWordProcessor and IPresentation objects. 
	/// As an additional side-effect, the audit logs from report definitions are also saved. When these saved IReport 
	/// objects are loaded upon Project deserialization, each IWordProcessor and IPresentation objects are recovered, 
	/// but their audit log is not initially empty -- it contains the audit log entries from those nominal objects, which
	/// includes the "Created" and the "Duplicated" events. This is only an issue for the inception of the audit log of the 
	/// IReport objects associated with the report definitions.
	/// 
	/// This property allows the IWordProcessor, the IPresentation, or any future objects which have similar characteristics,
	/// to have their audit logs cleared according to their specific preference.
	/// </remarks>
	bool ClearAuditOnDeserialization
	{
		// Must be set before deserialization runs for it to affect the restored log.
		get;
		set;
	}
}
