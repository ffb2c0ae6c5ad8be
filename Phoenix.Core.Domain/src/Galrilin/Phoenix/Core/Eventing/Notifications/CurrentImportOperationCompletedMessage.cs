/*
 * Carries no data; only its type distinguishes it.
 */
using Galrilin.Phoenix.Core.Eventing;

namespace Galrilin.Phoenix.Core.Eventing.Notifications
{
	public class CurrentImportOperationCompletedMessage
	{ 
	}
}
