/*
 * Event data pairing a moved object with the parent it had before the move. Both values are fixed
 * at construction.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects
{
	public class ObjectMovedEventArgs : EventArgs
	{
		private IObject obj;
		private IObject oldParent;

		public ObjectMovedEventArgs(IObject obj, IObject oldParent)
		{
			this.obj = obj;
			this.oldParent = oldParent;
		}

		public IObject Obj
		{
			get { return obj; }
		}

		public IObject OldParent
		{
			get { return oldParent; }
		}
	}
}
