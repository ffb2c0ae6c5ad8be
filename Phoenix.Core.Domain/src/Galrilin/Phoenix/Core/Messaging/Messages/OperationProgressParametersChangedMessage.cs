/*
 * Immutable snapshot of a bar's min, max, step and indeterminate flag. OperationProgress raises it
 * when its parameters change, or when a different instance takes over the slot for its progress
 * type.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class OperationProgressParametersChangedMessage : OperationMessage
	{
		private readonly int _min;
		private readonly int _max;
		private readonly int _step;
		private readonly bool _indeterminate;

		public OperationProgressParametersChangedMessage(OperationProgressType operationProgressType, int min, int max, int step, bool indeterminate) : base(operationProgressType)
		{
			_min = min;
			_max = max;
			_step = step;
			_indeterminate = indeterminate;
		}

		public int Min
		{
			get { return _min; }
		}

		public int Max
		{
			get { return _max; }
		}

		public int Step
		{
			get { return _step; }
		}

		public bool Indeterminate
		{
			get { return _indeterminate; }
		}
	}
}
