/*
 * Carries the DiagramObject an event concerns, fixed at construction, plus a Handled flag that
 * handlers may set. DiagramObjectCollection may pass a null object.
 */
using System;

namespace Galrilin.Phoenix.Core.Diagramming
{
	public class DiagramObjectEventArgs : EventArgs
	{
		private DiagramObject diagramObject;

		private bool handled;

		public DiagramObjectEventArgs(DiagramObject diagramObject)
		{
			this.diagramObject = diagramObject;
		}

		public DiagramObject DiagramObject
		{
			get { return diagramObject; }
		}

		public bool Handled
		{
			get { return handled; }
			set
			{
				if (handled != value)
				{
					handled = value;
				}
			}
		}
	}
}
