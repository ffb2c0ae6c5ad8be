/*
 * Carries new status text; MessageHelper raises it only outside console mode.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationStatusTextChangedMessage : TextMessage
	{
		public OperationStatusTextChangedMessage(string text) : base(text)
		{
		}
	}
}
