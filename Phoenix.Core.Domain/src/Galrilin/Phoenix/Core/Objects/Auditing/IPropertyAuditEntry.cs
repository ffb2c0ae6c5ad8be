namespace Galrilin.Phoenix.Core.Objects.Auditing;

/// <summary>
/// Provides a consistent interface for all audit entry objects which track modifications to property values.
/// </summary>
public interface IPropertyAuditEntry : IAuditEntry, IModifiable
{
	/// <summary>
	/// Gets the name of the property.
	/// </summary>
	string PropertyName
	{
		// Name of the property whose value changed; OldValue and NewValue are its values before
		// and after.
		get;
	}

	/// <summary>
	/// Gets the property value on entry of this object (before modification)
	/// </summary>
	object OldValue
	{
		// Typed as object, so value types arrive boxed and either side may be null.
		get;
	}

	/// <summary>
	/// Gets the property value on exit of this object (after modification).
	/// </summary>
	object NewValue
	{
		get;
	}
}
