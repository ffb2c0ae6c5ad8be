/*
 * Describes how a print run ended: a result type, a message, and page counters that callers can
 * update. Three shared instances cover success, cancellation and printing being unavailable. Any
 * other outcome is built with the two-argument constructor. Equality and hashing use only the
 * result type and the message.
 */
using Galrilin.Phoenix.Core.Types;
using System;
using System.Drawing.Printing;

namespace Galrilin.Phoenix.Core.Printing
{
	public class PrintResult
	{
		private PrintResultType resultType;

		/// <summary>
		/// Built by the parameterless constructor, so its result type is the default value of
		/// PrintResultType and its message is ResourceString.Empty.
		/// </summary>
		private static PrintResult successfulResult = new PrintResult();

		private static PrintResult cancelledResult = new PrintResult(PrintResultType.Cancelled, ResourceString.Empty);

		/// <summary>
		/// The message is looked up once, when the class is first initialised, through the Printing
		/// resource of ResourceStringHelper.
		/// </summary>
		private static PrintResult printingUnavailableResult = new PrintResult(PrintResultType.PrintingUnavailable, ResourceStringHelper.GetPrintingResourceString("printing.unavailable"));

		private ResourceString message = ResourceString.Empty;

		private int pagesPrinted;

		private bool hasMorePages;

		public bool Succeeded
		{
			get
			{
				return this.resultType == PrintResultType.Success;
			}
		}

		public bool Failed
		{
			get
			{
				return this.resultType == PrintResultType.Failed;
			}
		}

		public bool CancelledByUser
		{
			get
			{
				return this.resultType == PrintResultType.Cancelled;
			}
		}

		public ResourceString Message
		{
			get
			{
				return this.message;
			}
		}

		public PrintResultType ResultType
		{
			get
			{
				return this.resultType;
			}
		}

		public static PrintResult Success
		{
			get
			{
				return PrintResult.successfulResult;
			}
		}

		public static PrintResult Cancelled
		{
			get
			{
				return PrintResult.cancelledResult;
			}
		}

		public static PrintResult PrintingUnavailable
		{
			get
			{
				return PrintResult.printingUnavailableResult;
			}
		}

		public int PagesPrinted
		{
			get
			{
				return this.pagesPrinted;
			}
			set
			{
				this.pagesPrinted = value;
			}
		}

		public bool HasMorePages
		{
			get
			{
				return this.hasMorePages;
			}
			set
			{
				this.hasMorePages = value;
			}
		}

		public PrintResult()
		{
		}

		public PrintResult(PrintResultType resultType, ResourceString message)
		{
			this.resultType = resultType;
			this.message = message;
		}

		public override bool Equals(object obj)
		{
			bool result = false;
			PrintResult printResult = obj as PrintResult;
			if (printResult != null)
			{
				// PagesPrinted and HasMorePages are not compared, so two results that differ only
				// in page counts are equal. object.Equals copes with null on either side.
				result = (object.Equals(this.resultType, printResult.ResultType) && object.Equals(this.message, printResult.Message));
			}
			return result;
		}

		public override int GetHashCode()
		{
			return this.message.GetHashCode() ^ this.resultType.GetHashCode();
		}
	}
}
