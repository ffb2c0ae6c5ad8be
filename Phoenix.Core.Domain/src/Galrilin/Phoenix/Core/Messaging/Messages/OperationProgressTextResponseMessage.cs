/*
 * Replies to a text request. RequestSender echoes the asker, which OperationProgressTextRestorer
 * compares by reference to find its own reply, and Text is the current text.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationProgressTextResponseMessage : OperationMessage
	{
		private readonly object _requestSender;
		private readonly String _text;

		public OperationProgressTextResponseMessage(OperationProgressType operationProgressType, object requestSender, String text) : base(operationProgressType)
		{
			_requestSender = requestSender;
			_text = text;
		}

		public object RequestSender
		{
			get { return _requestSender; }
		}

		public String Text
		{
			get { return _text; }
		}
	}
}
