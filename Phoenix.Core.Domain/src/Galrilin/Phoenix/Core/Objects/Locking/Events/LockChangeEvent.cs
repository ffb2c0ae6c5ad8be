/*
 * Lock event type raised when a lock or unlock takes effect.
 */
namespace Galrilin.Phoenix.Core.Objects.Locking.Events
{
	public class LockChangeEvent : LockBaseEvent
	{
		public LockChangeEvent(LockAction action, string message, IObject iobject)
            : base(action, message, iobject)
		{
		}
	}
}
