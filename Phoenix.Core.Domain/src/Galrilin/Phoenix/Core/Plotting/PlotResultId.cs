using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Summary description for PlotResultId.
	/// </summary>
	[Serializable]
	public class PlotResultId : ResultIdBase, IPlotResultId
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public PlotResultId(Guid id, Guid executableId) : base(id, executableId)
		{
		}

		protected PlotResultId(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Gets the plot result object of which this is the id.
		/// </summary>
		public IPlotResult GetPlotResult()
		{
			// Returns null when the resolved result is not an IPlotResult.
			return GetResult() as IPlotResult;
		}
	}
}
