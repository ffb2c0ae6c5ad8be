/*
 * Serializable holder for one IResult, supplied at construction and exposed read-only.
 */
using System;

using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	[Serializable()]
	public class ResultDragInformation
	{
		public ResultDragInformation(IResult result)
		{
			this.result = result;
		}

		public IResult Result
		{
			get { return this.result; }
		}

		#region DataMembers
			IResult result;
		#endregion
	}
}
