/*
 * Dialog flow that captures a string of a given input type and checks it with a validator
 * returning a receipt source.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
	public interface IInputFlowWorker : IDialogFlowWorker
	{
		String CapturedInput { get; }

		IInputFlowWorker WithInputType(InputType inputType);

		IInputFlowWorker WithInputValidator(Func<string, TaskCompletionSource<IFlowReceipt>> validator);
	}
}
