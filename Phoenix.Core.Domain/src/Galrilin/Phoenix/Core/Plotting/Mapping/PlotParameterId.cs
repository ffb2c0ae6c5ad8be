using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// Summary description for PlotParameterId.
	/// </summary>
	[Serializable]
	public class PlotParameterId : ParameterIdBase, IPlotParameterId
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public PlotParameterId(Guid id, Guid executableId) : base(id, executableId)
		{
		}

		protected PlotParameterId(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Gets the plot parameter object of which this is the id.
		/// </summary>
		public IPlotParameter GetPlotParameter()
		{
			// Returns null when the resolved parameter is not an IPlotParameter.
			return GetParameter() as IPlotParameter;
		}
	}
}
