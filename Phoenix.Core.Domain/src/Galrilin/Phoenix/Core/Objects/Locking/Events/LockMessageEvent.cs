/*
 * Lock event type for notices such as unlocking an already unlocked object.
 */
namespace Galrilin.Phoenix.Core.Objects.Locking.Events
{
	public class LockMessageEvent : LockBaseEvent
	{
		public LockMessageEvent(LockAction action, string message, IObject iobject)
			: base(action, message, iobject)
		{
		}
	}
}
