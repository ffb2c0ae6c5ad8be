/*
 * Lock event type raised when a lock or unlock attempt is refused.
 */
namespace Galrilin.Phoenix.Core.Objects.Locking.Events
{
	public class LockErrorEvent : LockBaseEvent
	{
		public LockErrorEvent(LockAction actionAttempted, string message, IObject iobject)
			: base(actionAttempted, message, iobject)
		{
		}
	}
}
