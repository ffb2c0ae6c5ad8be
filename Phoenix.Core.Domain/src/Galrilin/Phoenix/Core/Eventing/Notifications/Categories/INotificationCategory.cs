/*
 * Describes a notification category through a localizable name, an image index and a sort order,
 * and is comparable so categories can be ordered.
 */
#region Namespaces

using System;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Eventing.Notifications.Categories
{
	public interface INotificationCategory : IComparable
	{
		ResourceString				Name				{ get; }
		int							ImageIndex			{ get; }
		int							SortOrder			{ get; }
	}
}
