/*
 * Carries an OperationProgress value together with its current minimum; it is sent after each
 * accepted value change.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationProgressValueChangedMessage : OperationMessage
	{
		private readonly int _value;
		private readonly int _min;

		public OperationProgressValueChangedMessage(OperationProgressType operationProgressType, int value, int min) : base(operationProgressType)
		{
			_value = value;
			_min = min;
		}

		public int Value
		{
			get { return _value; }
		}

		public int Min
		{
			get { return _min; }
		}
	}
}
