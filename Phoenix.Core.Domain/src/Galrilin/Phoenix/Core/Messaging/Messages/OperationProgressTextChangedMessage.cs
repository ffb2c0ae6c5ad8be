/*
 * Carries new text for one progress type; MessageHelper raises it, and the restorer raises it when
 * restoring.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationProgressTextChangedMessage : OperationMessage
	{
		private readonly String _text;

		public OperationProgressTextChangedMessage(OperationProgressType operationProgressType, String text) : base(operationProgressType)
		{
			_text = text;
		}

		public String Text
		{
			get { return _text; }
		}
	}
}
