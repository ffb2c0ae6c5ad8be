using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Summary description for ReportGridResultId.
	/// </summary>
	[Serializable]
	public class ReportGridResultId : ResultIdBase, IReportGridResultId
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ReportGridResultId(Guid id, Guid executableId) : base(id, executableId)
		{}

		protected ReportGridResultId(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Gets the report grid result object of which this is the id.
		/// </summary>
		public IReportGridResult GetReportGridResult()
		{
			// Returns null when the resolved result is not an IReportGridResult.
			return GetResult() as IReportGridResult;
		}
	}
}
