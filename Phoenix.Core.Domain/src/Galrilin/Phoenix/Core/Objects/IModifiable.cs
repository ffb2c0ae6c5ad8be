namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// An interface that indicates that the object can have its Modified flag set
    /// or and the <see cref="ModifiedChanged"/> event should expose any modifications that happen with an object.
	/// </summary>
	public interface IModifiable
	{
		/// <summary>
		/// Defines whether an object has been modified in a way that requires its state to be captured.
        /// Should also be set on one or more of the Modification events in the interface.
		/// </summary>
		bool Modified { get; set; }

		/// <summary>
        /// Fires when a modification to the object data occurs
		/// </summary>
		event ModifiedChangedEventHandler ModifiedChanged;
	}
}
