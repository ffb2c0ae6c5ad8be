/*
 * Parameterless request message whose type alone carries its meaning.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationStatusTextRequestMessage
	{
		public OperationStatusTextRequestMessage()
		{
			
		}
	}
}
