/*
 * Signals that progress of the given type was reset or closed; carries only the type.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationProgressResetMessage : OperationMessage
	{
		public OperationProgressResetMessage(OperationProgressType operationProgressType) : base(operationProgressType)
		{
		}
	}
}
