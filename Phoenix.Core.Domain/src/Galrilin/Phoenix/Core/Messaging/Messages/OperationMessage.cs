/*
 * Base for progress messages; it fixes the progress type at construction so receivers can tell
 * which bar a message targets.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public abstract class OperationMessage
	{
		private readonly OperationProgressType _operationProgressType;

		public OperationMessage(OperationProgressType operationProgressType)
		{
			_operationProgressType = operationProgressType;
		}

		public OperationProgressType OperationProgressType
		{
			get { return _operationProgressType; }
		}
	}
}
