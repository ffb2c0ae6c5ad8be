/*
 * Asks listeners for a progress type's current text; RequestSender identifies the asker so its
 * reply can be matched.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationProgressTextRequestMessage : OperationMessage
	{
		private readonly object _requestSender;

		public OperationProgressTextRequestMessage(OperationProgressType operationProgressType, object requestSender) : base(operationProgressType)
		{
			_requestSender = requestSender;
		}

		public object RequestSender
		{
			get { return _requestSender; }
		}
	}
}
