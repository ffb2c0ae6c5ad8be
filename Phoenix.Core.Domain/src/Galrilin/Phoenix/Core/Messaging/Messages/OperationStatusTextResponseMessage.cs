/*
 * Carries the status text sent as a reply, stored unchanged.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationStatusTextResponseMessage : TextMessage
	{
		public OperationStatusTextResponseMessage(string text) : base(text)
		{
		}
	}
}
