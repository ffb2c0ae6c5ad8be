/*
 * Holds a lock action, a message that defaults to empty, and the object concerned. All three are
 * set at construction and are read-only outside.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Locking.Events
{
	public class LockBaseEvent 
	{
		public LockAction Action { get; private set; }

		public string Message { get; private set; } = string.Empty;

        public LockBaseEvent(LockAction action, string message, IObject iobject)
		{
			Action = action;
			Message = message;
			IObject = iobject;
		}

        public IObject IObject { get; private set; }
    }
}
