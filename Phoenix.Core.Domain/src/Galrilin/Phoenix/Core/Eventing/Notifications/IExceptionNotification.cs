/*
 * A notification that also carries a settable exception object.
 */
#region Namespaces

using System;

#endregion

namespace Galrilin.Phoenix.Core.Eventing.Notifications
{
	public interface IExceptionNotification : INotification
	{
		Exception					Exception	{ get; set; }
	}
}
