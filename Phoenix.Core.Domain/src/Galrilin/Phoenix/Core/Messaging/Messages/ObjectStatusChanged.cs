/*
 * Records one object's status transition, keeping the object with its old and new status, all set
 * only in the constructor.
 */
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class ObjectStatusChanged
	{
		public IObject Object { get; private set; }

		public ObjectStatusType OldStatus { get; private set; }

		public ObjectStatusType NewStatus { get; private set; }

		public ObjectStatusChanged(IObject obj, ObjectStatusType oldStatus, ObjectStatusType newStatus)
		{
			Object = obj;
			OldStatus = oldStatus;
			NewStatus = newStatus;
		}
	}
}
