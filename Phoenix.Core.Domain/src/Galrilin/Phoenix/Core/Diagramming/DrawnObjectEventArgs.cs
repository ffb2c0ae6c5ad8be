using System;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Provides an implementation of EventArgs for events raised from drawn objects.
	/// </summary>
	/// <remarks>
	/// This particular class was created to provide the additional "Handled" property
	/// so that the event handlers have a way to have the parent core control know
	/// that it should not carry out its normal operations for this event.  In most
	/// cases you will not need to consume this directly.
	/// </remarks>
	public class DrawnObjectEventArgs : EventArgs
	{
		#region Member Variables

		private DrawnObjectBase drawnObject;
		private bool handled;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="drawnObject">
		/// The drawn object that is the sender of this event.
		/// </param>
		public DrawnObjectEventArgs(DrawnObjectBase drawnObject)
		{
            // Handled starts false, so the default action runs unless a handler sets it.
            this.drawnObject = drawnObject;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the drawn object that raised this event.
		/// </summary>
		public DrawnObjectBase DrawnObject
		{
			get { return drawnObject; }
		}

		/// <summary>
		/// Determines if the caller has handled this event.
		/// </summary>
		/// <remarks>
		/// Handling of this event assumes that the incoming will do what it needs
		/// to for the event.  In the case of editing a drawn object this would
		/// mean that the caller has performed the actual edit operation and that
		/// we don't want the parent control to continue.
		/// </remarks>
		public bool Handled
		{
			get { return handled; }
			set
			{
				if ( handled != value )
				{
					handled = value;
				}
			}
		}

		#endregion
	}
}
