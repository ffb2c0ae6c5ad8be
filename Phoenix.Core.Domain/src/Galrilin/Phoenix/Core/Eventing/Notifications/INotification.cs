/*
 * Defines a notification with a localizable caption and description, an image index, a date, a
 * category and acknowledged and persistent flags, plus change events for several of these.
 */
#region Namespaces

using System;
using Galrilin.Phoenix.Core.Eventing.Notifications.Categories;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Eventing.Notifications
{
	public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);

	public interface INotification : IComparable
	{
		ResourceString				Caption				{ get; set; }
		ResourceString				Description			{ get; set; }
		int							ImageIndex			{ get; set; }
		DateTime					Date				{ get; set; }
		INotificationCategory		Category			{ get; set; }
		bool						Acknowledged		{ get; set; }
		bool						Persistent			{ get; set; }
		/// <summary>
		/// Date, Persistent and Data have no matching change event among those declared below.
		/// </summary>
		object						Data				{ get; set; }
		
		/// <summary>
		/// The Action event uses the NotificationEventHandler delegate declared above, so its
		/// handlers receive NotificationEventArgs rather than plain EventArgs.
		/// </summary>
		void						PerformAction		();
		
		event EventHandler			AcknowledgedChanged	;
		event EventHandler			CaptionChanged		;
		event EventHandler			DescriptionChanged	;
		event EventHandler			ImageIndexChanged	;
		event EventHandler			CategoryChanged		;
		event NotificationEventHandler	Action;
	}
}
