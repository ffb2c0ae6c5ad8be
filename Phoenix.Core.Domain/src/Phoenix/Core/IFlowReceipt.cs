/*
 * Outcome record of a flow run: success, timeout, finalised and retry flags, error code and
 * message, extra text, and nested receipts added through AppendReceipt.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
	public interface IFlowReceipt
	{
		string Name { get; }
		bool Success { get; set; }
		bool TimedOut { get; set; }
		bool Finalized { get; set; }

		string ErrorCode { get; set; }
		IFormattedText ErrorMessage { get; set; }

		bool AllowRetry { get; set; }

		List<IFlowReceipt> InnerReceipts { get; }

		string Extra { get; set; }

		void AppendReceipt(IFlowReceipt receipt);
	}
}
