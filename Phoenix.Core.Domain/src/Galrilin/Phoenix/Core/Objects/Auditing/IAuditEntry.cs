using System;
using System.Xml.Serialization;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Auditing;

/// <summary>
/// Provides a consistent interface for all entry objects contained within an IAuditable object.
/// </summary>
public interface IAuditEntry : IModifiable
{
	/// <summary>
	/// Gets the time and date when entry was established for object
	/// </summary>
	[XmlIgnore]
	DateTime EntryDateTime
	{
		// Excluded from XML serialization, so the XML form alone does not restore this value.
		get;
	}

	/// <summary>
	/// Gets the name of user for which entry was established
	/// </summary>
	string UserName
	{
		get;
	}

	/// <summary>
	/// Gets resource string for displaying descriptive text of action represented by audit entry type
	/// </summary>
	/// <example>
	/// Open, Closed, etc.
	/// </example>
	ResourceString EntryType
	{
		// Resource strings rather than plain text, so the caption can be localized at display
		// time.
		get;
	}

	/// <summary>
	/// Gets short description of this audit entry's event.
	/// </summary>
	ResourceString EventCaption
	{
		get;
	}

	/// <summary>
	/// Gets resource string for displaying detail about audit entry
	/// </summary>
	ResourceString Description
	{
		get;
	}

	/// <summary>
	/// Gets or sets file-related short description of audit entry (typically the audit entry is for a file that needed to be tracked).
	/// </summary>
	string FileDescription
	{
		// Settable after creation, unlike the user name and time, which are fixed once the entry
		// exists.
		get;
		set;
	}

	/// <summary>
	/// Gets or sets annotation about audit entry
	/// </summary>
	string Annotation
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the name of the new IObject
	/// </summary>
	string ObjectName
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the audit entry's index
	/// </summary>
	int OriginalIndex
	{
		// Position of the entry when it was recorded; it is kept apart from its current position
		// in any collection.
		get;
		set;
	}
}
