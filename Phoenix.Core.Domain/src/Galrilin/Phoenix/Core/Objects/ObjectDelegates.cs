/*
 * Defines delegate types and enums for object events and status: name changes, removal,
 * reordering, selection changes, clearing, repository creation and loading, execution or
 * outside-editing state, source status and repository format. Every delegate except
 * TypeExclusionDeterminatorCallback takes a sender and event arguments and returns nothing, and
 * that one returns a bool for a given object.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects;

public delegate void ObjectNameChangedEventHandler(object sender, ObjectNameChangedEventArgs e);

public delegate void ObjectRemovedEventHandler(object sender, ObjectEventArgs e);

public delegate void ObjectRemovingEventHandler(object sender, ObjectEventArgs e);

public delegate void ObjectReorderedEventHandler(object sender, ObjectReorderedEventArgs e);

public delegate void ObjectSelectionChangingEventHandler(object sender, ObjectSelectionChangingEventArgs e);

public enum ObjectStateType
{
	Executing,
	EditingOutsideOfApp
}

public enum ObjectStatusType
{
	CurrentWithSource,
	OutOfDate
}

public delegate void ObjectsClearedEventHandler(object sender, EventArgs e);

public delegate void RepositoryCreatedEventHandler(object sender, ObjectEventArgs e);

public enum RepositoryFormatType
{
	Binary,
	Xml
}

public delegate void RepositoryLoadedEventHandler(object sender, ObjectEventArgs e);

public enum SourceStatusCheckResultType
{
	UpToDate,
	OutOfDate,
	Error,
	Deleted
}

public delegate bool TypeExclusionDeterminatorCallback(IObject testObject);

public delegate void WorksheetPreferencesChangedEventHandler(object sender, EventArgs e);
