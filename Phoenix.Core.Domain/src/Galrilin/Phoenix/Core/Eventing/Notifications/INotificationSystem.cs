/*
 * Holds notifications that can be added, removed one at a time or cleared, exposes them as an
 * array and raises added and removed events.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Eventing.Notifications
{
	public interface INotificationSystem
	{
		void						AddNotification		(INotification notification);
		void						RemoveNotification	(INotification notification);
		void						ClearNotifications	();
		INotification[]			Notifications		{ get; }

		event NotificationEventHandler		NotificationAdded;
		event NotificationEventHandler		NotificationRemoved;
	}
}
