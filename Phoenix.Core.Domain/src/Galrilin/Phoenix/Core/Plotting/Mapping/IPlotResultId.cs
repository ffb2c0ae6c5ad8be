using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// A IPlotResultId interface to pass between results and effective results 
	/// that determines the underlying ple.Id to use.
	/// </summary>
	public interface IPlotResultId : IResultId
	{
		/// <summary>
		/// Get Plot Result
		/// </summary>
		IPlotResult GetPlotResult();
	}
}
